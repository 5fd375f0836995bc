using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Service.EEPROM;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

namespace TalbeNia.View
{
    /// <summary>
    /// Reads a tab-separated EEPROM data file, lists its items and downloads their values into an
    /// outdoor unit, one byte per index, or resets that unit.
    /// </summary>
    public class EEPROMWriterView : Form
    {
        private readonly ListView _uiItemList = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
        private readonly ComboBox _uiUnit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label _uiStatus = new Label { Dock = DockStyle.Bottom, Height = 20 };
        /// <summary>The values of the file read, by index; null until a valid file is read.</summary>
        private byte[] _data;

        public EEPROMWriterView()
        {
            Text = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_EEPROMWriter");
            ClientSize = new System.Drawing.Size(420, 300);
            _uiItemList.Columns.Add("Index", 60);
            _uiItemList.Columns.Add("Name", 200);
            _uiItemList.Columns.Add("Value", 80);
            foreach (DeviceUnit unit in ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.OutdoorUnit))
                _uiUnit.Items.Add(unit.Address);
            if (_uiUnit.Items.Count == 0) _uiUnit.Items.Add(ServiceManager.ControlLayerService.SelectedControlUnit.Address);
            _uiUnit.SelectedIndex = 0;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.Add(_uiUnit);
            buttons.Controls.Add(AddressChangeView.Button(LocalText.GetInstance().GetAppText("DlgIndoorOption_OpenFile"), OpenFile));
            buttons.Controls.Add(AddressChangeView.Button(LocalText.GetInstance().GetAppText("DlgIndoorOption_Writing"), Write));
            buttons.Controls.Add(AddressChangeView.Button("Reset", () => ServiceManager.EEPROMWriteService.ResetUnit((NAddress)_uiUnit.SelectedItem)));
            Controls.Add(_uiItemList);
            Controls.Add(buttons);
            Controls.Add(_uiStatus);
            ServiceManager.EEPROMWriteService.SystemFeedbackReceived += FeedbackReceived;
            FormClosed += (s, e) => ServiceManager.EEPROMWriteService.SystemFeedbackReceived -= FeedbackReceived;
        }

        private void OpenFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) ReadDataFile(dialog.FileName);
            }
        }

        /// <summary>A file the service can't read, or whose values are not bytes, is refused and nothing is kept to send.</summary>
        private void ReadDataFile(string path)
        {
            _data = null;
            _uiItemList.Items.Clear();
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    var items = ServiceManager.EEPROMWriteService.OpenDataFile(stream);
                    // The service fills index gaps, so item i is the byte at offset i.
                    byte[] data = items.Select(i => Convert.ToByte(i.Value)).ToArray();
                    if (data.Length == 0) throw new InvalidDataException(path);
                    foreach (EEPROMDataItem item in items)
                        _uiItemList.Items.Add(new ListViewItem(new[] { item.Index.ToString(), item.Name, item.Value }));
                    _data = data;
                }
            }
            catch (Exception err)
            {
                SystemLogger.WriteLine(err.Message, false);
                MessageBox.Show(this, LocalText.GetInstance().GetAppText("MSGEepromDataFileInvalid"), Text);
            }
        }

        /// <summary>Puts the modules in download mode and downloads the values; the service ends the download mode.</summary>
        private void Write()
        {
            if (_data == null) return;
            ServiceManager.EEPROMWriteService.StartOutdoorDownload();
            // An EEPROM data file is none of the option types, so its content type is 0.
            ServiceManager.EEPROMWriteService.PushTask(new EEPROMWriteTask((NAddress)_uiUnit.SelectedItem, (EepromContentType)0, _data));
        }

        private void FeedbackReceived(object sender, SystemFeedbackArgs e)
        {
            if (e != null) _uiStatus.Text = e.SystemMessage;
        }
    }
}

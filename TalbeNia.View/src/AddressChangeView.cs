/*
 * A form that lists the indoor units known to the device service and offers three kinds of address
 * change. A button asks for the new address in a dialog, builds an AddressChangeTask for the
 * selected unit and queues it on the EEPROM write service. The newest task is kept in _task so the
 * finish and device-added handlers know what was asked. Both handlers are subscribed in the
 * constructor and removed when the form closes, so the services stop calling it after that.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Service.EEPROM;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

namespace TalbeNia.View
{
    /// <summary>
    /// Lists the units found and gives the chosen one a new address: an indoor unit's, a remote
    /// controller's or an MCU port's. Column 1 holds each unit's address, which
    /// IndoorAddressInputDialog checks new indoor addresses against.
    /// </summary>
    public class AddressChangeView : Form
    {
        private readonly ListView _uiUnitList = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false };
        private readonly Label _uiStatus = new Label { Dock = DockStyle.Bottom, Height = 20 };
        private AddressChangeTask _task;

        public AddressChangeView()
        {
            Text = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AddressChange");
            ClientSize = new System.Drawing.Size(420, 300);
            _uiUnitList.Columns.Add(LocalText.GetInstance().GetDomainText("Idiom_Address"), 120);
            // Column 1 holds only the address byte as two hex digits, the text
            // IndoorAddressInputDialog compares typed addresses against.
            _uiUnitList.Columns.Add("Address", 80);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.Add(Button("Indoor Address", () => ChangeAddress(false, false)));
            buttons.Controls.Add(Button("Remote Controller Address", () => ChangeAddress(true, false)));
            buttons.Controls.Add(Button("MCU Port", () => ChangeAddress(false, true)));
            Controls.Add(_uiUnitList);
            Controls.Add(buttons);
            Controls.Add(_uiStatus);
            ListUnits();
            ServiceManager.EEPROMWriteService.AddressChangeFinished += AddressChangeFinished;
            ServiceManager.DeviceUnitService.DeviceAdded += DeviceAdded;
            FormClosed += (s, e) => ServiceManager.EEPROMWriteService.AddressChangeFinished -= AddressChangeFinished;
            FormClosed += (s, e) => ServiceManager.DeviceUnitService.DeviceAdded -= DeviceAdded;
        }

        /// <summary>
        /// A button that runs the given action on click, shared with other views in the assembly.
        /// </summary>
        internal static Button Button(string text, Action click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }

        private void ListUnits()
        {
            _uiUnitList.Items.Clear();
            foreach (DeviceUnit unit in ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.Indoor))
                _uiUnitList.Items.Add(new ListViewItem(new[] { unit.Address.ToString(), unit.Address.Address.ToString("X2") }) { Tag = unit.Address });
        }

        private void ChangeAddress(bool remoteController, bool mcu)
        {
            if (_uiUnitList.SelectedItems.Count == 0)
            {
                MessageBox.Show(LocalText.GetInstance().GetAppText("DlgIndoorOption_MsgSelectIndoorUnit"), Text);
                return;
            }
            int newAddress;
            if (mcu)
            {
                MCUPortInputDialog dialog = new MCUPortInputDialog(0, 10);
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                string[] idPort = dialog.SetAddress.Split('/');
                // The text is "id/port": the id is decimal and goes in the upper four bits, the
                // port is hex and goes in the lower four, so "3/A" gives (3 << 4) | 0xA = 0x3A.
                newAddress = (int.Parse(idPort[0]) << 4) | Convert.ToInt32(idPort[1], 16);
            }
            else
            {
                IndoorAddressInputDialog dialog = remoteController ? new IndoorAddressInputDialog() : new IndoorAddressInputDialog(_uiUnitList);
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // The dialog returns hex text, so "1F" becomes 31.
                newAddress = Convert.ToInt32(dialog.SetAddress, 16);
            }
            // Overwrites any earlier task, so the handlers follow only the newest request.
            AddressChangeTask task = _task = new AddressChangeTask
            {
                Destination = (NAddress)_uiUnitList.SelectedItems[0].Tag,
                AddressToChange = newAddress,
                IsRMCAddressChangeTask = remoteController,
                IsMCUAddressChangeTask = mcu
            };
            // Shows the task's question to the user; Yes sets Retry on the message and No sets
            // Cancel.
            task.NotifyMessageSending += (s, e) =>
            {
                e.UserChoice = MessageBox.Show(this, e.UserMessage, Text, MessageBoxButtons.YesNo) == DialogResult.Yes
                    ? UserChoiceInException.Retry : UserChoiceInException.Cancel;
            };
            _uiStatus.Text = "...";
            // The write runs later on the service, and its end arrives through
            // AddressChangeFinished.
            ServiceManager.EEPROMWriteService.PushTask(task);
        }

        /// <summary>Done when the unit acknowledged the change; the list follows once the unit reports from its new address.</summary>
        private void AddressChangeFinished(object sender, EventArgs e)
        {
            // Counts as cancelled only when the task's last message was answered Cancel; a task
            // that raised no message counts as done.
            bool cancelled = _task.NotifyMessage != null && _task.NotifyMessage.UserChoice == UserChoiceInException.Cancel;
            _uiStatus.Text = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AddressChange") + (cancelled ? ": cancelled" : ": done");
        }

        /// <summary>A unit reporting from the address an indoor unit was moved to is that unit: its old address is dropped.</summary>
        private void DeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            // Applies only to indoor changes: the expected key keeps the old class and channel and
            // swaps in the new address byte, so 20.00.05 moved to 0x1F waits for key 0x20001F.
            if (_task == null || _task.IsRMCAddressChangeTask || _task.IsMCUAddressChangeTask
                || e.Device.Address.Key != ((_task.Destination.Key & 0xFFFF00) | _task.AddressToChange)) return;
            // The old entry is removed before the list is rebuilt, so the unit is not shown twice.
            ServiceManager.DeviceUnitService.Remove(_task.Destination);
            ListUnits();
        }
    }
}

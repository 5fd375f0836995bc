/*
 * Runs a firmware update over UART from a dialog. The user picks a file, and Start checks that it
 * exists, locks the inputs and passes the path to the service. The service's feedback events then
 * drive the message label and the progress bar. When the feedback reports that the download
 * completed, the controls are unlocked, the bar is cleared and the service is reset. The close
 * button's enabled state serves as the busy flag, so closing is refused while it is disabled.
 */
using System;
using System.Windows.Forms;

using TalbeNia.Service;
using TalbeNia.Shared;

namespace TalbeNia.View
{
    public partial class UARTUpdateView : Form
    {
        /// <summary>
        /// Created once in the constructor and reused for each update; Reset returns it to a fresh
        /// state after a completed download or when the form closes.
        /// </summary>
        private UARTUpdateService _service;

        public UARTUpdateView()
        {
            InitializeComponent();

            label2.Text = LocalText.GetInstance().GetDomainText("UARTMSGFilePath");
            _uiStartButton.Text = LocalText.GetInstance().GetDomainText("UARTMSGFileStart");
            _uiCloseButton.Text = LocalText.GetInstance().GetDomainText("UARTMSGClose");

            _service = new UARTUpdateService();
            _service.SystemFeedbackReceived += _service_SystemFeedbackReceived;
        }

        private void _service_SystemFeedbackReceived(object sender, SystemFeedbackArgs e)
        {
            _uiMessageLabel.Text = e.SystemMessage;
            // The designer sets no Minimum or Maximum, so the bar keeps the default range of 0 to
            // 100, and a Progress outside that range makes ProgressBar throw
            // ArgumentOutOfRangeException.
            _uiProgressBar.Value = e.Progress;

            // Only this context unlocks the form; every other context just updates the text and
            // the bar.
            if (e.Context == SystemFeedbackContext.DownloadCompleted)
            {
                _uiCloseButton.Enabled = true;
                _uiStartButton.Enabled = true;
                _uiFileSelectButton.Enabled = true;
                _uiFilePath.Enabled = true;
                _uiProgressBar.Value = 0;
                _service.Reset();
            }
        }

        private void _uiFileSelectButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.FileName = LocalText.GetInstance().GetDomainText("MSGFirmwareFile");
            openDialog.Filter = LocalText.GetInstance().GetDomainText("MSGFirmwareFileType");

            // Only an OK result replaces the path box, so cancelling keeps the earlier path.
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                _uiFilePath.Text = openDialog.FileName;
            }
            openDialog.Dispose();
        }

        /// <summary>
        /// Reads lines until the first one starting with ":103FF" and picks a name by which marker
        /// that line contains. The loop breaks at that line even with no marker, so the name stays
        /// empty if no line or marker matches.
        /// </summary>
        private void _setDeviceTypeName(string filename)
        {
            string deviceName = "";
            System.IO.StreamReader reader;
            reader = new System.IO.StreamReader(filename);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.StartsWith(":103FF"))
                {
                    if (line.Contains("34313652"))
                    {
                        deviceName = "416R Chip";
                    }
                    else if (line.Contains("78563412"))
                    {
                        deviceName = "M02G Chip";
                    }
                    break;
                }
            }
            _deviceModelName.Text = deviceName;
        }

        private void _uiStartButton_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(_uiFilePath.Text) == false)
            {
                MessageBox.Show(LocalText.GetInstance().GetDomainText("MSGDevicePathNotFound"), "Error", MessageBoxButtons.OK);
                return;
            }

            // A disabled Close button is what makes FormClosing refuse to close until
            // DownloadCompleted enables it again.
            _uiCloseButton.Enabled = false;
            _uiStartButton.Enabled = false;
            _uiFileSelectButton.Enabled = false;
            _uiFilePath.Enabled = false;

            _uiMessageLabel.Text = "";
            _deviceModelName.Text = "";
            _uiProgressBar.Value = 0;

            _service.Update(_uiFilePath.Text);
        }

        private void UARTUpdateView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close button is disabled only between Start and DownloadCompleted.
            if (_uiCloseButton.Enabled == false)
            {
                MessageBox.Show(LocalText.GetInstance().GetDomainText("MSGDeviceUpdating"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            // Runs only when the close goes ahead, so an update running is not cut off.
            _service.Reset();
        }

        private void _uiCloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Shared;

namespace TalbeNia.View
{
    public partial class OutdoorEepromHistoryView : Form
    {
        OutdoorEepromHistoryService _service = new OutdoorEepromHistoryService();

        public OutdoorEepromHistoryView()
        {
            InitializeComponent();
            // Subscribed once per form instance; the service lives as long as this form, so no
            // unsubscribe is done.
            _service.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_service_ProgressChanged);
        }

        private void _service_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A percentage of -1 is the service's completion signal: the last message is shown and
            // the window closes, which is its only way out since the control box is hidden.
            if(e.ProgressPercentage == -1)
            {
                MessageBox.Show(this, _messageLabel.Text, LocalText.GetInstance().GetAppText("MenuBackup_Network_AbnormalBackup"));
                this.Close();
            }
            else
            {
                // Any other report shows its UserState as the message; a non-string state leaves
                // the label blank.
                _messageLabel.Text = e.UserState as string;
            }
        }

        private void OutdoorEepromHistoryView_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
                   _service.RequestAdbormalDataHistory(EepromHistoryOperation.RequestHistory);

                 
        }
    }
}

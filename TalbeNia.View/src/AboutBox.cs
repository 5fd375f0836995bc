using System;
using System.Drawing;
using System.Windows.Forms;
using TalbeNia.Shared;
using TalbeNia.View.Properties;

namespace TalbeNia.View
{
    public partial class AboutBox : Form
    {
        private UserInfo _user;
        public event EventHandler RestartRequesting;

        public AboutBox(UserInfo user, string version)
        {
            _user = user;
            InitializeComponent();

            this.Text = LocalText.GetInstance().GetDomainText("AboutBoxQuavilor");
            this.logoPictureBox.Image = Resources.QuavilorLogoSimple;
            this.labelCopyright.Text = LocalText.GetInstance().GetDomainText("AboutCopyRightQuavilor");
            this.labelVersion.Text = string.Format("ProtocolVersion {0}", version);
        }

        private void labelCopyright_DoubleClick(object sender, EventArgs e)
        {
            if (_user == UserInfo.None)
            {
                AuthenticateUserDialog auth = new AuthenticateUserDialog();
                auth.ShowDialog();

                if (auth.DialogResult == DialogResult.OK)
                {
                    RestartRequesting.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// A hidden trigger: the blank label opens the language update dialog.
        /// </summary>
        private void label1_DoubleClick(object sender, EventArgs e)
        {
            LanguageUpdateDialog dlgLanguageUpdate = new LanguageUpdateDialog();
            dlgLanguageUpdate.StartPosition = FormStartPosition.CenterParent;
            dlgLanguageUpdate.ShowDialog();
        }
    }
}

/*
 * Collects an authentication key in a masked text box and, when the key is accepted, stores a
 * value derived from this machine's C drive volume serial in the current user's registry. The
 * constructor reads the serial once into volumeSerial. The OK handler runs it through
 * UserAuthentication.EncryptByTripleXor in DECRYPT mode, formats the result as hex and hands it to
 * SetUserKeyRegistry. Rejected keys or any failure along the way show a localized warning and
 * clear the box so the user can retry.
 */
using System;
using System.Windows.Forms;
using TalbeNia.Shared;
using Microsoft.Win32;

namespace TalbeNia.View
{
    public class AuthenticateUserDialog : System.Windows.Forms.Form
    {
        /// <summary>Where the user key is stored.</summary>
        public const string UserKeyPath = "Software\\S-NET pro2\\SetInfo";

        public AuthenticateUserDialog()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();
            // The serial is read once here and reused by the click handler, so a drive change
            // while the dialog is open is not seen.
            volumeSerial = UserAuthentication.GetVolumeSerial("C");
            uint encVol = UserAuthentication.EncryptByTripleXor(volumeSerial, CRYPTO_METHOD.ENCRYPT);
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.TextEditor_AuthenKey = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditor_AuthenKey)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOK
            // 
            this.ultraButtonOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.ultraButtonOK.Location = new System.Drawing.Point(170, 40);
            this.ultraButtonOK.Name = "ultraButtonOK";
            this.ultraButtonOK.Size = new System.Drawing.Size(87, 31);
            this.ultraButtonOK.TabIndex = 0;
            this.ultraButtonOK.Text = "OK";
            this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
            // 
            // TextEditor_AuthenKey
            // 
            this.TextEditor_AuthenKey.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.TextEditor_AuthenKey.Location = new System.Drawing.Point(12, 12);
            this.TextEditor_AuthenKey.MaxLength = 30;
            this.TextEditor_AuthenKey.Name = "TextEditor_AuthenKey";
            this.TextEditor_AuthenKey.PasswordChar = '*';
            this.TextEditor_AuthenKey.Size = new System.Drawing.Size(245, 21);
            this.TextEditor_AuthenKey.TabIndex = 3;
            // 
            // AuthenticateUserDialog
            // 
            this.AcceptButton = this.ultraButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 85);
            this.Controls.Add(this.TextEditor_AuthenKey);
            this.Controls.Add(this.ultraButtonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthenticateUserDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User authentication";
            ((System.ComponentModel.ISupportInitialize)(this.TextEditor_AuthenKey)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Infragistics.Win.Misc.UltraButton ultraButtonOK;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor TextEditor_AuthenKey;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Variable definition
        /// <summary>
        /// Volume serial of drive C, set in the constructor and consumed only by
        /// ultraButtonOK_Click.
        /// </summary>
        private uint volumeSerial;
        #endregion


        private void ultraButtonOK_Click(object sender, EventArgs e)
        {
            string key = this.TextEditor_AuthenKey.Text;
            // The comparison upper-cases the input first, so any mix of case of the accepted word
            // passes.
            if (key.ToUpper() == "TGIF" )
            {
                try
                {
                    // DECRYPT mode is used on the raw serial here, while the constructor only
                    // called the ENCRYPT mode.
                    uint numKey = UserAuthentication.EncryptByTripleXor(volumeSerial, CRYPTO_METHOD.DECRYPT);
                    // Pads to eight uppercase hex digits, e.g. 0x1A2B becomes "00001A2B", so the
                    // stored text always has a fixed width.
                    string strKey = string.Format("{0,8:X8}", numKey);
                    SetUserKeyRegistry(UserKeyPath, strKey);
                    MessageBox.Show(
                       LocalText.GetInstance().GetAppText("DlgAuthenticateUser_Approved"),
                       LocalText.GetInstance().GetAppText("Idiom_ProgramName"),
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Information
                       );
                    // Setting DialogResult on a modally shown form closes it and returns OK to the
                    // caller.
                    this.DialogResult = DialogResult.OK; ;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(
                        LocalText.GetInstance().GetAppText("DlgAuthenticateUser_NotValidKey"),
                        LocalText.GetInstance().GetAppText("Idiom_ProgramName"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                    SystemLogger.WriteLine(exc, false);
                    this.TextEditor_AuthenKey.Text = "";
                }
            }
            else //잘못된 key 일 때
            {
                MessageBox.Show(
                        LocalText.GetInstance().GetAppText("DlgAuthenticateUser_NotValidKey"),
                        LocalText.GetInstance().GetAppText("Idiom_ProgramName"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                this.TextEditor_AuthenKey.Text = "";
            }
        }
        /// <summary>
        /// Writes userKey as the "UserKey" string value under HKEY_CURRENT_USER\keyName,
        /// overwriting any earlier value. A null keyName returns without writing.
        /// </summary>
        public void SetUserKeyRegistry( string keyName, string userKey)
        {
            if (keyName == null)
                return;

            RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(keyName, true);
            // OpenSubKey returns null when the key does not exist, so it is created here before
            // the write.
            if (OurKey == null)
            {
                OurKey = Registry.CurrentUser.CreateSubKey(keyName);
            }
            OurKey.SetValue("UserKey", userKey);
            OurKey.Close();
        }
    }
}

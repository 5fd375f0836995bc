/*
 * Asks which communication layer this program sits on. Each button writes fixed NASA.NAddress
 * channel and set-address values, tells the main frame the chosen layer, then closes. The form has
 * no control box, so the buttons are its intended way out.
 */
using System;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Shared;
using NASA = TalbeNia.Shared.NASA;

namespace TalbeNia.View
{
    public class SettingMyAddress : System.Windows.Forms.Form
    {
        #region Variable definition
        private MainFrame _mainFrame;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _uiBtnSLAddress;
        private System.Windows.Forms.Button _uiBtnCLAddress;
        private System.Windows.Forms.Label lbl_Message;


        public SettingMyAddress(MainFrame mainFrame)
        {
            InitializeComponent();

            _mainFrame = mainFrame;

            // Localized text replaces the designer's placeholder title and message.
            this.Text = LocalText.GetInstance().GetAppText("DlgSettingMyAddress_Title");
            lbl_Message.Text = LocalText.GetInstance().GetAppText("DlgSettingMyAddress_SelectLayer");
        }

        #region - Event Handling 
        private void _uiBtnSLAddress_Click(object sender, EventArgs e)
        {
            // Set layer: channel 0xff with set address 0. These are written before the main frame
            // is notified, so it sees the new values.
            NASA.NAddress.MyChannel = 0xff;
            NASA.NAddress.MySetAddress = 0;

            _mainFrame.SetNetworkPositionLayer(NetworkLayer.SL);
            this.Close();
        }

        private void _uiBtnCLAddress_Click(object sender, EventArgs e)
        {
            // Control layer: channel 0xfe with set address 0xff, again set before
            // SetNetworkPositionLayer runs.
            NASA.NAddress.MyChannel = 0xfe;
            NASA.NAddress.MySetAddress = 0xff;

            _mainFrame.SetNetworkPositionLayer(NetworkLayer.CL);
            this.Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._uiBtnSLAddress = new System.Windows.Forms.Button();
            this._uiBtnCLAddress = new System.Windows.Forms.Button();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _uiBtnSLAddress
            // 
            this._uiBtnSLAddress.Location = new System.Drawing.Point(41, 98);
            this._uiBtnSLAddress.Name = "_uiBtnSLAddress";
            this._uiBtnSLAddress.Size = new System.Drawing.Size(140, 40);
            this._uiBtnSLAddress.TabIndex = 1;
            this._uiBtnSLAddress.Text = "Set Layer (F1/F2)";
            this._uiBtnSLAddress.UseVisualStyleBackColor = true;
            this._uiBtnSLAddress.Click += new System.EventHandler(this._uiBtnSLAddress_Click);
            // 
            // _uiBtnCLAddress
            // 
            this._uiBtnCLAddress.Location = new System.Drawing.Point(213, 98);
            this._uiBtnCLAddress.Name = "_uiBtnCLAddress";
            this._uiBtnCLAddress.Size = new System.Drawing.Size(140, 40);
            this._uiBtnCLAddress.TabIndex = 2;
            this._uiBtnCLAddress.Text = "Control Layer (R1/R2)";
            this._uiBtnCLAddress.UseVisualStyleBackColor = true;
            this._uiBtnCLAddress.Click += new System.EventHandler(this._uiBtnCLAddress_Click);
            // 
            // lbl_Message
            // 
            this.lbl_Message.AutoSize = true;
            this.lbl_Message.Font = new System.Drawing.Font("Gulim", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbl_Message.Location = new System.Drawing.Point(54, 34);
            this.lbl_Message.MaximumSize = new System.Drawing.Size(289, 50);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(289, 15);
            this.lbl_Message.TabIndex = 3;
            this.lbl_Message.Text = "Please select current communication layer.";
            // 
            // SettingMyAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(397, 167);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this._uiBtnCLAddress);
            this.Controls.Add(this._uiBtnSLAddress);
            this.MaximumSize = new System.Drawing.Size(413, 205);
            this.MinimumSize = new System.Drawing.Size(413, 205);
            this.Name = "SettingMyAddress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}

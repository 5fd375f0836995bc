/*
 * Lets the user choose an MCU address from 0 to 15 and a port from A to F, and on OK publishes
 * them in SetAddress as "address/port", e.g. "3/B".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalbeNia.View
{
    public class MCUPortInputDialog : Form
    {
        #region Variable definition
        public string SetAddress;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cb_McuID;
        private System.Windows.Forms.ComboBox cb_McuPort;
        private System.Windows.Forms.Button _uiCancelButton;
        private System.Windows.Forms.Button _uiOKButton;
        private System.Windows.Forms.Label lbl_McuPort;
        private System.Windows.Forms.Label lbl_McuID;

        public MCUPortInputDialog(int mcuID, int mcuPort)
        {
            InitializeComponent();
            Initialize();

            // Items are "0" to "15" in order, so the index equals the address number.
            cb_McuID.SelectedIndex = mcuID;

            // Port numbers start at 10: 10 selects "A" and 15 selects "F", and anything below 10
            // is raised to 10 so the index is not negative.
            if (mcuPort < 10) mcuPort = 10;
            cb_McuPort.SelectedIndex = mcuPort-10;
        }


        private void Initialize()
        {

        }

        private void _uiOKButton_Click(object sender, EventArgs e)
        {
            // The combo boxes accept typed text, so this rejects text that does not exactly match
            // a list item.
            if (cb_McuID.FindStringExact(cb_McuID.Text) < 0 || cb_McuPort.FindStringExact(cb_McuPort.Text) < 0)
            {
                MessageBox.Show(this, "Choose the MCU address and the MCU port from their lists.");
                return;
            }

            this.SetAddress = cb_McuID.Text + "/" + cb_McuPort.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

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
            this.cb_McuID = new System.Windows.Forms.ComboBox();
            this.cb_McuPort = new System.Windows.Forms.ComboBox();
            this._uiCancelButton = new System.Windows.Forms.Button();
            this._uiOKButton = new System.Windows.Forms.Button();
            this.lbl_McuPort = new System.Windows.Forms.Label();
            this.lbl_McuID = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cb_McuID
            // 
            this.cb_McuID.FormattingEnabled = true;
            this.cb_McuID.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.cb_McuID.Location = new System.Drawing.Point(40, 34);
            this.cb_McuID.Name = "cb_McuID";
            this.cb_McuID.Size = new System.Drawing.Size(150, 20);
            this.cb_McuID.TabIndex = 0;
            // 
            // cb_McuPort
            // 
            this.cb_McuPort.FormattingEnabled = true;
            this.cb_McuPort.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F"});
            this.cb_McuPort.Location = new System.Drawing.Point(40, 103);
            this.cb_McuPort.Name = "cb_McuPort";
            this.cb_McuPort.Size = new System.Drawing.Size(150, 20);
            this.cb_McuPort.TabIndex = 0;
            // 
            // _uiCancelButton
            // 
            this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._uiCancelButton.Location = new System.Drawing.Point(14, 164);
            this._uiCancelButton.Name = "_uiCancelButton";
            this._uiCancelButton.Size = new System.Drawing.Size(87, 21);
            this._uiCancelButton.TabIndex = 3;
            this._uiCancelButton.Text = "Cancel";
            this._uiCancelButton.UseVisualStyleBackColor = true;
            // 
            // _uiOKButton
            // 
            this._uiOKButton.Location = new System.Drawing.Point(135, 164);
            this._uiOKButton.Name = "_uiOKButton";
            this._uiOKButton.Size = new System.Drawing.Size(87, 21);
            this._uiOKButton.TabIndex = 2;
            this._uiOKButton.Text = "OK";
            this._uiOKButton.UseVisualStyleBackColor = true;
            this._uiOKButton.Click += new System.EventHandler(this._uiOKButton_Click);
            // 
            // lbl_McuPort
            // 
            this.lbl_McuPort.AutoSize = true;
            this.lbl_McuPort.Location = new System.Drawing.Point(40, 88);
            this.lbl_McuPort.Name = "lbl_McuPort";
            this.lbl_McuPort.Size = new System.Drawing.Size(59, 12);
            this.lbl_McuPort.TabIndex = 4;
            this.lbl_McuPort.Text = "MCU Port";
            // 
            // lbl_McuID
            // 
            this.lbl_McuID.AutoSize = true;
            this.lbl_McuID.Location = new System.Drawing.Point(40, 19);
            this.lbl_McuID.Name = "lbl_McuID";
            this.lbl_McuID.Size = new System.Drawing.Size(84, 12);
            this.lbl_McuID.TabIndex = 5;
            this.lbl_McuID.Text = "MCU Address";
            // 
            // MCUPortInputDialog
            // 
            this.AcceptButton = this._uiOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._uiCancelButton;
            this.ClientSize = new System.Drawing.Size(247, 209);
            this.Controls.Add(this.lbl_McuID);
            this.Controls.Add(this.lbl_McuPort);
            this.Controls.Add(this._uiCancelButton);
            this.Controls.Add(this._uiOKButton);
            this.Controls.Add(this.cb_McuPort);
            this.Controls.Add(this.cb_McuID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MCUPortInputDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

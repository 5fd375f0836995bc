/*
 * A borderless dialog that reads a new address as hex digits. With a unit list it is in indoor
 * mode: it rejects an address already in the list's column 1 and accepts 0 to 63. Without a list
 * it is in remote-controller mode and accepts 0 to FE. A rejected entry clears the box and keeps
 * the dialog open; an accepted one sets SetAddress and closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace TalbeNia.View
{
    public class IndoorAddressInputDialog : Form
    {
        #region Variable definition
        /// <summary>
        /// Set only by the indoor constructor; when null, no duplicate check runs.
        /// </summary>
        private ListView _uiAddressList = null;
        /// <summary>
        /// True only after the parameterless constructor, which picks the 0 to FE range.
        /// </summary>
        private bool _isRMCAddressChange = false;
        /// <summary>
        /// Upper-case hex without leading zeros ("0" for zero), set only when the entry is
        /// accepted.
        /// </summary>
        public string SetAddress;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _uiOKButton;
        private System.Windows.Forms.Button _uiCancelButton;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _uiGuideMessage;

        public IndoorAddressInputDialog()
        {
            InitializeComponent();
            _uiGuideMessage.Text = "0~FE";
            _isRMCAddressChange = true;
        }

        public IndoorAddressInputDialog(ListView addressList)
        {
            _uiAddressList = addressList;
            InitializeComponent();
            _uiGuideMessage.Text = "0~63";
        }

        private void _uiOKButton_Click(object sender, EventArgs e)
        {
            int indoorAddress;
            bool overlapAddress = false;
            string trimValue;
            int convertValue;

            if (_uiAddressList != null)
            {
                foreach (ListViewItem listItem in _uiAddressList.Items)
                {
                    // Both sides lose their leading zeros and compare case-insensitively, so a
                    // typed "0a" matches "0A" in the list; a match sets the flag, and the rest of
                    // the handler then only clears the box.
                    if (string.Equals(listItem.SubItems[1].Text.ToString().TrimStart(new char[] { '0' }), textBox1.Text.ToString().TrimStart(new char[]{'0'}), StringComparison.OrdinalIgnoreCase))
                    {
                        textBox1.Text = string.Empty;
                        MessageBox.Show("Please Set Another Address For Indoor.", "Duplicate Address Error", MessageBoxButtons.OK);
                        overlapAddress = true;
                        break;
                    }

                }
            }

            trimValue = textBox1.Text.ToString().TrimStart(new char[] { '0' });
            // An entry made only of zeros trims to nothing, so it is kept as "0".
            if (trimValue.Length == 0 && textBox1.Text.ToString().Length != 0)
            {
                textBox1.Text = "0";
            }
            else
            {
                // More than four significant digits clears the box without a message.
                if(trimValue.Length > 4)
                {
                    textBox1.Text = string.Empty;
                    return;
                }
                textBox1.Text = textBox1.Text.ToString().TrimStart(new char[] { '0' });
            }
            
            if (overlapAddress == false && int.TryParse(textBox1.Text, NumberStyles.HexNumber,null, out indoorAddress))
            {
                if (_isRMCAddressChange)
                {
                    // The value's decimal digits are read again as hex, which only grows as the
                    // value grows; FE (254) becomes 0x254 = 596, the limit, while FF (255) becomes
                    // 0x255 = 597 and is rejected, so 0 to FE passes.
                    convertValue = int.Parse(indoorAddress.ToString(), System.Globalization.NumberStyles.HexNumber);
                    if (convertValue >= 0 && convertValue <= 596)
                    {
                        this.SetAddress = textBox1.Text.ToString().ToUpper();
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    // The plain value is checked, and 99 is 0x63, so indoor entries from 0 to 63
                    // pass.
                    convertValue = int.Parse(indoorAddress.ToString());
                    if (convertValue >= 0 && convertValue <= 99)
                    {
                        this.SetAddress = textBox1.Text.ToString().ToUpper();
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                
            }
            // Also runs after an accepted entry, when SetAddress is already set and the form is
            // closing.
            textBox1.Text = string.Empty;
            return;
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
        /// <summary>
        /// Enter runs the OK handler through AcceptButton, while Esc or Cancel closes with Cancel
        /// through CancelButton without running it.
        /// </summary>
        private void InitializeComponent()
        {
            this._uiOKButton = new System.Windows.Forms.Button();
            this._uiCancelButton = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._uiGuideMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _uiOKButton
            // 
            this._uiOKButton.Location = new System.Drawing.Point(116, 60);
            this._uiOKButton.Name = "_uiOKButton";
            this._uiOKButton.Size = new System.Drawing.Size(75, 23);
            this._uiOKButton.TabIndex = 0;
            this._uiOKButton.Text = "OK";
            this._uiOKButton.UseVisualStyleBackColor = true;
            this._uiOKButton.Click += new System.EventHandler(this._uiOKButton_Click);
            // 
            // _uiCancelButton
            // 
            this._uiCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._uiCancelButton.Location = new System.Drawing.Point(12, 60);
            this._uiCancelButton.Name = "_uiCancelButton";
            this._uiCancelButton.Size = new System.Drawing.Size(75, 23);
            this._uiCancelButton.TabIndex = 1;
            this._uiCancelButton.Text = "Cancel";
            this._uiCancelButton.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(91, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Set Address";
            // 
            // _uiGuideMessage
            // 
            this._uiGuideMessage.AutoSize = true;
            this._uiGuideMessage.Location = new System.Drawing.Point(21, 25);
            this._uiGuideMessage.Name = "_uiGuideMessage";
            this._uiGuideMessage.Size = new System.Drawing.Size(33, 13);
            this._uiGuideMessage.TabIndex = 4;
            this._uiGuideMessage.Text = "0~FE";
            // 
            // IndoorAddressInputDialog
            // 
            this.AcceptButton = this._uiOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._uiCancelButton;
            this.ClientSize = new System.Drawing.Size(212, 120);
            this.Controls.Add(this._uiGuideMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this._uiCancelButton);
            this.Controls.Add(this._uiOKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "IndoorAddressInputDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "IndoorAddressInputDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

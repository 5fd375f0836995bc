using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace TalbeNia.View
{
    public partial class OutdoorEepromHistoryView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button _uiAbnormalHistoryButton;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._uiAbnormalHistoryButton = new System.Windows.Forms.Button();
            this._messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _uiAbnormalHistoryButton
            // 
            this._uiAbnormalHistoryButton.Location = new System.Drawing.Point(12, 12);
            this._uiAbnormalHistoryButton.Name = "_uiAbnormalHistoryButton";
            this._uiAbnormalHistoryButton.Size = new System.Drawing.Size(88, 33);
            this._uiAbnormalHistoryButton.TabIndex = 0;
            this._uiAbnormalHistoryButton.Text = "Start";
            this._uiAbnormalHistoryButton.UseVisualStyleBackColor = true;
            this._uiAbnormalHistoryButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // _messageLabel
            // 
            this._messageLabel.AutoSize = true;
            this._messageLabel.Location = new System.Drawing.Point(21, 87);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(13, 13);
            this._messageLabel.TabIndex = 4;
            this._messageLabel.Text = "..";
            // 
            // OutdoorEepromHistoryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(463, 171);
            this.ControlBox = false;
            this.Controls.Add(this._messageLabel);
            this.Controls.Add(this._uiAbnormalHistoryButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutdoorEepromHistoryView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Getting Outdoor Unit Abnoral Data";
            this.Load += new System.EventHandler(this.OutdoorEepromHistoryView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Label _messageLabel;

        #endregion
    }
}

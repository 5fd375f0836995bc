using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace TalbeNia.View
{
    public partial class OptionStartSelectDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this._uiOperationSelectionPanel = new Infragistics.Win.Misc.UltraPanel();
            this._uiCancelButton = new Infragistics.Win.Misc.UltraButton();
            this._uiDirectCommButton = new Infragistics.Win.Misc.UltraButton();
            this.label22 = new System.Windows.Forms.Label();
            this._uiOperationSelectionPanel.ClientArea.SuspendLayout();
            this._uiOperationSelectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _uiOperationSelectionPanel
            // 
            appearance2.BackColor = System.Drawing.Color.Lime;
            appearance2.BackColor2 = System.Drawing.Color.LawnGreen;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.Color.Gray;
            this._uiOperationSelectionPanel.Appearance = appearance2;
            this._uiOperationSelectionPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
            // 
            // _uiOperationSelectionPanel.ClientArea
            // 
            this._uiOperationSelectionPanel.ClientArea.Controls.Add(this._uiCancelButton);
            this._uiOperationSelectionPanel.ClientArea.Controls.Add(this._uiDirectCommButton);
            this._uiOperationSelectionPanel.ClientArea.Controls.Add(this.label22);
            this._uiOperationSelectionPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._uiOperationSelectionPanel.Location = new System.Drawing.Point(0, 0);
            this._uiOperationSelectionPanel.Name = "_uiOperationSelectionPanel";
            this._uiOperationSelectionPanel.Size = new System.Drawing.Size(539, 206);
            this._uiOperationSelectionPanel.TabIndex = 35;
            // 
            // _uiCancelButton
            // 
            this._uiCancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._uiCancelButton.Location = new System.Drawing.Point(311, 120);
            this._uiCancelButton.Name = "_uiCancelButton";
            this._uiCancelButton.Size = new System.Drawing.Size(161, 48);
            this._uiCancelButton.TabIndex = 2;
            this._uiCancelButton.Text = "아니오, 요청을 취소 함";
            this._uiCancelButton.Click += new System.EventHandler(this._uiCancelButton_Click);
            // 
            // _uiDirectCommButton
            // 
            this._uiDirectCommButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._uiDirectCommButton.Location = new System.Drawing.Point(76, 120);
            this._uiDirectCommButton.Name = "_uiDirectCommButton";
            this._uiDirectCommButton.Size = new System.Drawing.Size(161, 48);
            this._uiDirectCommButton.TabIndex = 1;
            this._uiDirectCommButton.Text = "네, 1:1로 결선 되어 있음";
            this._uiDirectCommButton.Click += new System.EventHandler(this._uiDirectCommButton_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(27, 49);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(445, 40);
            this.label22.TabIndex = 0;
            this.label22.Text = "네트워크에 연결 되어 있지 않거나 세트가 꺼져 있습니다. \r\n1:1 통신으로 업데이트 하시겠습니까?";
            // 
            // OptionStartSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 206);
            this.ControlBox = false;
            this.Controls.Add(this._uiOperationSelectionPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OptionStartSelectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OptionStartSelectDialog";
            this._uiOperationSelectionPanel.ClientArea.ResumeLayout(false);
            this._uiOperationSelectionPanel.ClientArea.PerformLayout();
            this._uiOperationSelectionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraPanel _uiOperationSelectionPanel;
        private Infragistics.Win.Misc.UltraButton _uiCancelButton;
        private Infragistics.Win.Misc.UltraButton _uiDirectCommButton;
        private System.Windows.Forms.Label label22;
    }
}

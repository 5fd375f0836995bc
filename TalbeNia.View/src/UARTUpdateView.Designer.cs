namespace TalbeNia.View
{
    partial class UARTUpdateView
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this._uiCloseButton = new System.Windows.Forms.Button();
            this._uiStartButton = new System.Windows.Forms.Button();
            this._uiMessageLabel = new System.Windows.Forms.Label();
            this._uiProgressBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this._uiFilePath = new System.Windows.Forms.TextBox();
            this._uiFileSelectButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._deviceModelName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _uiCloseButton
            // 
            this._uiCloseButton.Location = new System.Drawing.Point(502, 147);
            this._uiCloseButton.Name = "_uiCloseButton";
            this._uiCloseButton.Size = new System.Drawing.Size(87, 42);
            this._uiCloseButton.TabIndex = 17;
            this._uiCloseButton.Text = "닫기";
            this._uiCloseButton.UseVisualStyleBackColor = true;
            this._uiCloseButton.Click += new System.EventHandler(this._uiCloseButton_Click);
            // 
            // _uiStartButton
            // 
            this._uiStartButton.Location = new System.Drawing.Point(502, 43);
            this._uiStartButton.Name = "_uiStartButton";
            this._uiStartButton.Size = new System.Drawing.Size(87, 42);
            this._uiStartButton.TabIndex = 16;
            this._uiStartButton.Text = "시작";
            this._uiStartButton.UseVisualStyleBackColor = true;
            this._uiStartButton.Click += new System.EventHandler(this._uiStartButton_Click);
            // 
            // _uiMessageLabel
            // 
            this._uiMessageLabel.AutoSize = true;
            this._uiMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._uiMessageLabel.Location = new System.Drawing.Point(17, 88);
            this._uiMessageLabel.Name = "_uiMessageLabel";
            this._uiMessageLabel.Size = new System.Drawing.Size(285, 15);
            this._uiMessageLabel.TabIndex = 15;
            this._uiMessageLabel.Text = "Don\'t Plug PBA Before clicking Start button.";
            // 
            // _uiProgressBar
            // 
            this._uiProgressBar.Location = new System.Drawing.Point(19, 120);
            this._uiProgressBar.Name = "_uiProgressBar";
            this._uiProgressBar.Size = new System.Drawing.Size(572, 21);
            this._uiProgressBar.Step = 1;
            this._uiProgressBar.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "업데이트 파일 경로";
            // 
            // _uiFilePath
            // 
            this._uiFilePath.Location = new System.Drawing.Point(148, 18);
            this._uiFilePath.Name = "_uiFilePath";
            this._uiFilePath.Size = new System.Drawing.Size(381, 21);
            this._uiFilePath.TabIndex = 12;
            // 
            // _uiFileSelectButton
            // 
            this._uiFileSelectButton.Location = new System.Drawing.Point(537, 17);
            this._uiFileSelectButton.Name = "_uiFileSelectButton";
            this._uiFileSelectButton.Size = new System.Drawing.Size(52, 21);
            this._uiFileSelectButton.TabIndex = 11;
            this._uiFileSelectButton.Text = "...";
            this._uiFileSelectButton.UseVisualStyleBackColor = true;
            this._uiFileSelectButton.Click += new System.EventHandler(this._uiFileSelectButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "Device Model:";
            this.label1.Visible = false;
            // 
            // _deviceModelName
            // 
            this._deviceModelName.Enabled = false;
            this._deviceModelName.Location = new System.Drawing.Point(148, 52);
            this._deviceModelName.Name = "_deviceModelName";
            this._deviceModelName.ReadOnly = true;
            this._deviceModelName.Size = new System.Drawing.Size(116, 21);
            this._deviceModelName.TabIndex = 19;
            this._deviceModelName.Visible = false;
            // 
            // UARTUpdateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 213);
            this.Controls.Add(this._deviceModelName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._uiCloseButton);
            this.Controls.Add(this._uiStartButton);
            this.Controls.Add(this._uiMessageLabel);
            this.Controls.Add(this._uiProgressBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._uiFilePath);
            this.Controls.Add(this._uiFileSelectButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UARTUpdateView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "S/W Update by UART";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UARTUpdateView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _uiCloseButton;
        private System.Windows.Forms.Button _uiStartButton;
        private System.Windows.Forms.Label _uiMessageLabel;
        private System.Windows.Forms.ProgressBar _uiProgressBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _uiFilePath;
        private System.Windows.Forms.Button _uiFileSelectButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _deviceModelName;
    }
}

namespace TalbeNia.View
{
    partial class EHSUploadDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_EHSFilePath = new System.Windows.Forms.TextBox();
            this.lbl_EHSImportDialogSelectEHSFile = new System.Windows.Forms.Label();
            this.btn_browse = new System.Windows.Forms.Button();
            this.lbl_EHSExportDialogEHSDeviceUnits = new System.Windows.Forms.Label();
            this.cmbbx_EHSDeviceUnits = new System.Windows.Forms.ComboBox();
            this.btn_Upload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txt_EHSFilePath
            // 
            this.txt_EHSFilePath.Enabled = false;
            this.txt_EHSFilePath.Location = new System.Drawing.Point(178, 44);
            this.txt_EHSFilePath.Name = "txt_EHSFilePath";
            this.txt_EHSFilePath.Size = new System.Drawing.Size(152, 21);
            this.txt_EHSFilePath.TabIndex = 0;
            // 
            // lbl_EHSImportDialogSelectEHSFile
            // 
            this.lbl_EHSImportDialogSelectEHSFile.AutoSize = true;
            this.lbl_EHSImportDialogSelectEHSFile.Location = new System.Drawing.Point(14, 47);
            this.lbl_EHSImportDialogSelectEHSFile.Name = "lbl_EHSImportDialogSelectEHSFile";
            this.lbl_EHSImportDialogSelectEHSFile.Size = new System.Drawing.Size(92, 12);
            this.lbl_EHSImportDialogSelectEHSFile.TabIndex = 1;
            this.lbl_EHSImportDialogSelectEHSFile.Text = "Select EHS File";
            // 
            // btn_browse
            // 
            this.btn_browse.Location = new System.Drawing.Point(335, 42);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(29, 20);
            this.btn_browse.TabIndex = 2;
            this.btn_browse.Text = "...";
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new System.EventHandler(this.btn_browse_Click);
            // 
            // lbl_EHSExportDialogEHSDeviceUnits
            // 
            this.lbl_EHSExportDialogEHSDeviceUnits.AutoSize = true;
            this.lbl_EHSExportDialogEHSDeviceUnits.Location = new System.Drawing.Point(14, 17);
            this.lbl_EHSExportDialogEHSDeviceUnits.Name = "lbl_EHSExportDialogEHSDeviceUnits";
            this.lbl_EHSExportDialogEHSDeviceUnits.Size = new System.Drawing.Size(103, 12);
            this.lbl_EHSExportDialogEHSDeviceUnits.TabIndex = 4;
            this.lbl_EHSExportDialogEHSDeviceUnits.Text = "EHS Device Units";
            // 
            // cmbbx_EHSDeviceUnits
            // 
            this.cmbbx_EHSDeviceUnits.FormattingEnabled = true;
            this.cmbbx_EHSDeviceUnits.Location = new System.Drawing.Point(178, 14);
            this.cmbbx_EHSDeviceUnits.Name = "cmbbx_EHSDeviceUnits";
            this.cmbbx_EHSDeviceUnits.Size = new System.Drawing.Size(185, 20);
            this.cmbbx_EHSDeviceUnits.TabIndex = 3;
            // 
            // btn_Upload
            // 
            this.btn_Upload.Enabled = false;
            this.btn_Upload.Location = new System.Drawing.Point(275, 76);
            this.btn_Upload.Name = "btn_Upload";
            this.btn_Upload.Size = new System.Drawing.Size(87, 21);
            this.btn_Upload.TabIndex = 5;
            this.btn_Upload.Text = "Upload";
            this.btn_Upload.UseVisualStyleBackColor = true;
            this.btn_Upload.Click += new System.EventHandler(this.btn_Upload_Click);
            // 
            // EHSUploadDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 106);
            this.Controls.Add(this.btn_Upload);
            this.Controls.Add(this.lbl_EHSExportDialogEHSDeviceUnits);
            this.Controls.Add(this.cmbbx_EHSDeviceUnits);
            this.Controls.Add(this.btn_browse);
            this.Controls.Add(this.lbl_EHSImportDialogSelectEHSFile);
            this.Controls.Add(this.txt_EHSFilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EHSUploadDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EHSUploadDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txt_EHSFilePath;
        private System.Windows.Forms.Label lbl_EHSImportDialogSelectEHSFile;
        private System.Windows.Forms.Button btn_browse;
        private System.Windows.Forms.Label lbl_EHSExportDialogEHSDeviceUnits;
        private System.Windows.Forms.ComboBox cmbbx_EHSDeviceUnits;
        private System.Windows.Forms.Button btn_Upload;
    }
}

namespace TalbeNia.View
{
    partial class HWTestView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWTestView));
            this.Outdoor = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this._uiEEVText = new System.Windows.Forms.TextBox();
            this._uiApplyEEV = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._uiSPICombo = new System.Windows.Forms.ComboBox();
            this._uiApplySPI = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._uiVentCombo = new System.Windows.Forms.ComboBox();
            this._uiApplyVent = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._uiDrainCombo = new System.Windows.Forms.ComboBox();
            this._uiApplyDrain = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._uiFanCombo = new System.Windows.Forms.ComboBox();
            this._uiApplyFan = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._uiLouverCombo = new System.Windows.Forms.ComboBox();
            this._uiApplyLouver = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this._uiOutdoorEEV2Text = new System.Windows.Forms.TextBox();
            this._uiApplyOutdoorEEV2 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this._uiOutdoorEEVText = new System.Windows.Forms.TextBox();
            this._uiApplyOutdoorEEV = new System.Windows.Forms.Button();
            this._response = new System.Windows.Forms.Label();
            this._uiButtonCancel = new System.Windows.Forms.Button();
            this.Outdoor.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // Outdoor
            // 
            this.Outdoor.Controls.Add(this.tabPage1);
            this.Outdoor.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.Outdoor, "Outdoor");
            this.Outdoor.Name = "Outdoor";
            this.Outdoor.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this._uiEEVText);
            this.groupBox6.Controls.Add(this._uiApplyEEV);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _uiEEVText
            // 
            resources.ApplyResources(this._uiEEVText, "_uiEEVText");
            this._uiEEVText.Name = "_uiEEVText";
            // 
            // _uiApplyEEV
            // 
            resources.ApplyResources(this._uiApplyEEV, "_uiApplyEEV");
            this._uiApplyEEV.Name = "_uiApplyEEV";
            this._uiApplyEEV.UseVisualStyleBackColor = true;
            this._uiApplyEEV.Click += new System.EventHandler(this._uiApplyEEV_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._uiSPICombo);
            this.groupBox5.Controls.Add(this._uiApplySPI);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // _uiSPICombo
            // 
            this._uiSPICombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiSPICombo.FormattingEnabled = true;
            this._uiSPICombo.Items.AddRange(new object[] {
            resources.GetString("_uiSPICombo.Items"),
            resources.GetString("_uiSPICombo.Items1")});
            resources.ApplyResources(this._uiSPICombo, "_uiSPICombo");
            this._uiSPICombo.Name = "_uiSPICombo";
            // 
            // _uiApplySPI
            // 
            resources.ApplyResources(this._uiApplySPI, "_uiApplySPI");
            this._uiApplySPI.Name = "_uiApplySPI";
            this._uiApplySPI.UseVisualStyleBackColor = true;
            this._uiApplySPI.Click += new System.EventHandler(this._uiApplySPI_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._uiVentCombo);
            this.groupBox4.Controls.Add(this._uiApplyVent);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // _uiVentCombo
            // 
            this._uiVentCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiVentCombo.FormattingEnabled = true;
            this._uiVentCombo.Items.AddRange(new object[] {
            resources.GetString("_uiVentCombo.Items"),
            resources.GetString("_uiVentCombo.Items1")});
            resources.ApplyResources(this._uiVentCombo, "_uiVentCombo");
            this._uiVentCombo.Name = "_uiVentCombo";
            // 
            // _uiApplyVent
            // 
            resources.ApplyResources(this._uiApplyVent, "_uiApplyVent");
            this._uiApplyVent.Name = "_uiApplyVent";
            this._uiApplyVent.UseVisualStyleBackColor = true;
            this._uiApplyVent.Click += new System.EventHandler(this._uiApplyVent_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._uiDrainCombo);
            this.groupBox3.Controls.Add(this._uiApplyDrain);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // _uiDrainCombo
            // 
            this._uiDrainCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiDrainCombo.FormattingEnabled = true;
            this._uiDrainCombo.Items.AddRange(new object[] {
            resources.GetString("_uiDrainCombo.Items"),
            resources.GetString("_uiDrainCombo.Items1")});
            resources.ApplyResources(this._uiDrainCombo, "_uiDrainCombo");
            this._uiDrainCombo.Name = "_uiDrainCombo";
            // 
            // _uiApplyDrain
            // 
            resources.ApplyResources(this._uiApplyDrain, "_uiApplyDrain");
            this._uiApplyDrain.Name = "_uiApplyDrain";
            this._uiApplyDrain.UseVisualStyleBackColor = true;
            this._uiApplyDrain.Click += new System.EventHandler(this._uiApplyDrain_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._uiFanCombo);
            this.groupBox2.Controls.Add(this._uiApplyFan);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // _uiFanCombo
            // 
            this._uiFanCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiFanCombo.FormattingEnabled = true;
            this._uiFanCombo.Items.AddRange(new object[] {
            resources.GetString("_uiFanCombo.Items"),
            resources.GetString("_uiFanCombo.Items1"),
            resources.GetString("_uiFanCombo.Items2"),
            resources.GetString("_uiFanCombo.Items3"),
            resources.GetString("_uiFanCombo.Items4"),
            resources.GetString("_uiFanCombo.Items5")});
            resources.ApplyResources(this._uiFanCombo, "_uiFanCombo");
            this._uiFanCombo.Name = "_uiFanCombo";
            // 
            // _uiApplyFan
            // 
            resources.ApplyResources(this._uiApplyFan, "_uiApplyFan");
            this._uiApplyFan.Name = "_uiApplyFan";
            this._uiApplyFan.UseVisualStyleBackColor = true;
            this._uiApplyFan.Click += new System.EventHandler(this._uiApplyFan_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._uiLouverCombo);
            this.groupBox1.Controls.Add(this._uiApplyLouver);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // _uiLouverCombo
            // 
            this._uiLouverCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiLouverCombo.FormattingEnabled = true;
            this._uiLouverCombo.Items.AddRange(new object[] {
            resources.GetString("_uiLouverCombo.Items"),
            resources.GetString("_uiLouverCombo.Items1"),
            resources.GetString("_uiLouverCombo.Items2"),
            resources.GetString("_uiLouverCombo.Items3"),
            resources.GetString("_uiLouverCombo.Items4"),
            resources.GetString("_uiLouverCombo.Items5")});
            resources.ApplyResources(this._uiLouverCombo, "_uiLouverCombo");
            this._uiLouverCombo.Name = "_uiLouverCombo";
            // 
            // _uiApplyLouver
            // 
            resources.ApplyResources(this._uiApplyLouver, "_uiApplyLouver");
            this._uiApplyLouver.Name = "_uiApplyLouver";
            this._uiApplyLouver.UseVisualStyleBackColor = true;
            this._uiApplyLouver.Click += new System.EventHandler(this._uiApplyLouver_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox7);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this._uiOutdoorEEV2Text);
            this.groupBox8.Controls.Add(this._uiApplyOutdoorEEV2);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _uiOutdoorEEV2Text
            // 
            resources.ApplyResources(this._uiOutdoorEEV2Text, "_uiOutdoorEEV2Text");
            this._uiOutdoorEEV2Text.Name = "_uiOutdoorEEV2Text";
            // 
            // _uiApplyOutdoorEEV2
            // 
            resources.ApplyResources(this._uiApplyOutdoorEEV2, "_uiApplyOutdoorEEV2");
            this._uiApplyOutdoorEEV2.Name = "_uiApplyOutdoorEEV2";
            this._uiApplyOutdoorEEV2.UseVisualStyleBackColor = true;
            this._uiApplyOutdoorEEV2.Click += new System.EventHandler(this._uiApplyOutdoorEEV2_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this._uiOutdoorEEVText);
            this.groupBox7.Controls.Add(this._uiApplyOutdoorEEV);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _uiOutdoorEEVText
            // 
            resources.ApplyResources(this._uiOutdoorEEVText, "_uiOutdoorEEVText");
            this._uiOutdoorEEVText.Name = "_uiOutdoorEEVText";
            // 
            // _uiApplyOutdoorEEV
            // 
            resources.ApplyResources(this._uiApplyOutdoorEEV, "_uiApplyOutdoorEEV");
            this._uiApplyOutdoorEEV.Name = "_uiApplyOutdoorEEV";
            this._uiApplyOutdoorEEV.UseVisualStyleBackColor = true;
            this._uiApplyOutdoorEEV.Click += new System.EventHandler(this._uiApplyOutdoorEEV_Click);
            // 
            // _response
            // 
            resources.ApplyResources(this._response, "_response");
            this._response.Name = "_response";
            // 
            // _uiButtonCancel
            // 
            resources.ApplyResources(this._uiButtonCancel, "_uiButtonCancel");
            this._uiButtonCancel.Name = "_uiButtonCancel";
            this._uiButtonCancel.UseVisualStyleBackColor = true;
            this._uiButtonCancel.Click += new System.EventHandler(this._uiButtonCancel_Click);
            // 
            // HWTestView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._response);
            this.Controls.Add(this.Outdoor);
            this.Controls.Add(this._uiButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HWTestView";
            this.Load += new System.EventHandler(this.HWTestView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HWTestView_FormClosing);
            this.Outdoor.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.TabControl Outdoor;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox _uiEEVText;
        private System.Windows.Forms.Button _uiApplyEEV;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox _uiSPICombo;
        private System.Windows.Forms.Button _uiApplySPI;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox _uiVentCombo;
        private System.Windows.Forms.Button _uiApplyVent;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox _uiDrainCombo;
        private System.Windows.Forms.Button _uiApplyDrain;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox _uiFanCombo;
        private System.Windows.Forms.Button _uiApplyFan;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox _uiLouverCombo;
        private System.Windows.Forms.Button _uiApplyLouver;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox _uiOutdoorEEVText;
        private System.Windows.Forms.Button _uiApplyOutdoorEEV;
        private System.Windows.Forms.Button _uiButtonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _response;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _uiOutdoorEEV2Text;
        private System.Windows.Forms.Button _uiApplyOutdoorEEV2;
    }
}

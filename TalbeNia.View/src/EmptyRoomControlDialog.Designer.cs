namespace TalbeNia.View
{
    partial class EmptyRoomControlDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Dispose pattern
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer Code
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this._uiEmtyRoomTabPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._uiOperationComboBox = new System.Windows.Forms.ComboBox();
            this._uiOperationLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._uiFanSpeedComboBox = new System.Windows.Forms.ComboBox();
            this._uiFanSpeedLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._uiTempTextBox = new System.Windows.Forms.TextBox();
            this._uiSetTempLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._uiEmptyRoomControlLabel = new System.Windows.Forms.Label();
            this._uiRadioUnused = new System.Windows.Forms.RadioButton();
            this._uiRadioUsed = new System.Windows.Forms.RadioButton();
            this._checkBox_SelectAll = new System.Windows.Forms.CheckBox();
            this._uiCloseButton = new System.Windows.Forms.Button();
            this._uiApplyButton = new System.Windows.Forms.Button();
            this._uiDeviceListView = new System.Windows.Forms.ListView();
            this._uiEnterRoomTabPage = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._uiFanSpeedComboBox_Enter = new System.Windows.Forms.ComboBox();
            this._uiFanSpeedLabel_Enter = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this._uiTempTextBox_Enter = new System.Windows.Forms.TextBox();
            this._uiSetTempLabel_Enter = new System.Windows.Forms.Label();
            this._uiDeviceListView_Enter = new System.Windows.Forms.ListView();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this._uiOperationComboBox_Enter = new System.Windows.Forms.ComboBox();
            this._uiOperationLabel_Enter = new System.Windows.Forms.Label();
            this._uiCloseButton_Enter = new System.Windows.Forms.Button();
            this._uiApplyButton_Enter = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this._uiEnterRoomControlLabel = new System.Windows.Forms.Label();
            this._uiRadioUnused_Enter = new System.Windows.Forms.RadioButton();
            this._uiRadioUsed_Enter = new System.Windows.Forms.RadioButton();
            this._checkBox_SelectAll_Enter = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this._uiEmtyRoomTabPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this._uiEnterRoomTabPage.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this._uiEmtyRoomTabPage);
            this.tabControl1.Controls.Add(this._uiEnterRoomTabPage);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(510, 652);
            this.tabControl1.TabIndex = 45;
            this.tabControl1.Tag = "";
            // 
            // _uiEmtyRoomTabPage
            // 
            this._uiEmtyRoomTabPage.Controls.Add(this.groupBox2);
            this._uiEmtyRoomTabPage.Controls.Add(this.groupBox3);
            this._uiEmtyRoomTabPage.Controls.Add(this.groupBox4);
            this._uiEmtyRoomTabPage.Controls.Add(this.groupBox1);
            this._uiEmtyRoomTabPage.Controls.Add(this._checkBox_SelectAll);
            this._uiEmtyRoomTabPage.Controls.Add(this._uiCloseButton);
            this._uiEmtyRoomTabPage.Controls.Add(this._uiApplyButton);
            this._uiEmtyRoomTabPage.Controls.Add(this._uiDeviceListView);
            this._uiEmtyRoomTabPage.Location = new System.Drawing.Point(4, 22);
            this._uiEmtyRoomTabPage.Name = "_uiEmtyRoomTabPage";
            this._uiEmtyRoomTabPage.Padding = new System.Windows.Forms.Padding(3);
            this._uiEmtyRoomTabPage.Size = new System.Drawing.Size(502, 626);
            this._uiEmtyRoomTabPage.TabIndex = 0;
            this._uiEmtyRoomTabPage.Text = "Control for Unccupied Room";
            this._uiEmtyRoomTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._uiOperationComboBox);
            this.groupBox2.Controls.Add(this._uiOperationLabel);
            this.groupBox2.Location = new System.Drawing.Point(15, 346);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(473, 54);
            this.groupBox2.TabIndex = 50;
            this.groupBox2.TabStop = false;
            // 
            // _uiOperationComboBox
            // 
            this._uiOperationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiOperationComboBox.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uiOperationComboBox.FormattingEnabled = true;
            this._uiOperationComboBox.Location = new System.Drawing.Point(225, 16);
            this._uiOperationComboBox.Name = "_uiOperationComboBox";
            this._uiOperationComboBox.Size = new System.Drawing.Size(189, 28);
            this._uiOperationComboBox.TabIndex = 2;
            // 
            // _uiOperationLabel
            // 
            this._uiOperationLabel.AutoSize = true;
            this._uiOperationLabel.Location = new System.Drawing.Point(58, 26);
            this._uiOperationLabel.Name = "_uiOperationLabel";
            this._uiOperationLabel.Size = new System.Drawing.Size(57, 12);
            this._uiOperationLabel.TabIndex = 0;
            this._uiOperationLabel.Text = "운전 모드";
            this._uiOperationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._uiFanSpeedComboBox);
            this.groupBox3.Controls.Add(this._uiFanSpeedLabel);
            this.groupBox3.Location = new System.Drawing.Point(15, 416);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(473, 54);
            this.groupBox3.TabIndex = 51;
            this.groupBox3.TabStop = false;
            // 
            // _uiFanSpeedComboBox
            // 
            this._uiFanSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiFanSpeedComboBox.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uiFanSpeedComboBox.FormattingEnabled = true;
            this._uiFanSpeedComboBox.Location = new System.Drawing.Point(225, 16);
            this._uiFanSpeedComboBox.Name = "_uiFanSpeedComboBox";
            this._uiFanSpeedComboBox.Size = new System.Drawing.Size(189, 28);
            this._uiFanSpeedComboBox.TabIndex = 3;
            // 
            // _uiFanSpeedLabel
            // 
            this._uiFanSpeedLabel.AutoSize = true;
            this._uiFanSpeedLabel.Location = new System.Drawing.Point(58, 26);
            this._uiFanSpeedLabel.Name = "_uiFanSpeedLabel";
            this._uiFanSpeedLabel.Size = new System.Drawing.Size(57, 12);
            this._uiFanSpeedLabel.TabIndex = 0;
            this._uiFanSpeedLabel.Text = "풍량 설정";
            this._uiFanSpeedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._uiTempTextBox);
            this.groupBox4.Controls.Add(this._uiSetTempLabel);
            this.groupBox4.Location = new System.Drawing.Point(15, 487);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(473, 54);
            this.groupBox4.TabIndex = 52;
            this.groupBox4.TabStop = false;
            // 
            // _uiTempTextBox
            // 
            this._uiTempTextBox.Font = new System.Drawing.Font("Gulim", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._uiTempTextBox.Location = new System.Drawing.Point(225, 16);
            this._uiTempTextBox.Name = "_uiTempTextBox";
            this._uiTempTextBox.Size = new System.Drawing.Size(189, 29);
            this._uiTempTextBox.TabIndex = 4;
            this._uiTempTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._uiTempTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._uiTempTextBox_KeyPress);
            // 
            // _uiSetTempLabel
            // 
            this._uiSetTempLabel.AutoSize = true;
            this._uiSetTempLabel.Location = new System.Drawing.Point(60, 27);
            this._uiSetTempLabel.Name = "_uiSetTempLabel";
            this._uiSetTempLabel.Size = new System.Drawing.Size(57, 12);
            this._uiSetTempLabel.TabIndex = 0;
            this._uiSetTempLabel.Text = "설정 온도";
            this._uiSetTempLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._uiEmptyRoomControlLabel);
            this.groupBox1.Controls.Add(this._uiRadioUnused);
            this.groupBox1.Controls.Add(this._uiRadioUsed);
            this.groupBox1.Location = new System.Drawing.Point(15, 274);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(473, 54);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            // 
            // _uiEmptyRoomControlLabel
            // 
            this._uiEmptyRoomControlLabel.AutoSize = true;
            this._uiEmptyRoomControlLabel.Location = new System.Drawing.Point(58, 25);
            this._uiEmptyRoomControlLabel.Name = "_uiEmptyRoomControlLabel";
            this._uiEmptyRoomControlLabel.Size = new System.Drawing.Size(109, 12);
            this._uiEmptyRoomControlLabel.TabIndex = 43;
            this._uiEmptyRoomControlLabel.Text = "공실제어 사용 설정";
            this._uiEmptyRoomControlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _uiRadioUnused
            // 
            this._uiRadioUnused.AutoSize = true;
            this._uiRadioUnused.Location = new System.Drawing.Point(343, 25);
            this._uiRadioUnused.Name = "_uiRadioUnused";
            this._uiRadioUnused.Size = new System.Drawing.Size(65, 16);
            this._uiRadioUnused.TabIndex = 42;
            this._uiRadioUnused.Tag = "0";
            this._uiRadioUnused.Text = "Disable";
            this._uiRadioUnused.UseVisualStyleBackColor = true;
            this._uiRadioUnused.Click += new System.EventHandler(this._uiRadioUnused_CheckedChanged);
            // 
            // _uiRadioUsed
            // 
            this._uiRadioUsed.AutoSize = true;
            this._uiRadioUsed.Checked = true;
            this._uiRadioUsed.Location = new System.Drawing.Point(234, 25);
            this._uiRadioUsed.Name = "_uiRadioUsed";
            this._uiRadioUsed.Size = new System.Drawing.Size(62, 16);
            this._uiRadioUsed.TabIndex = 1;
            this._uiRadioUsed.TabStop = true;
            this._uiRadioUsed.Tag = "1";
            this._uiRadioUsed.Text = "Enable";
            this._uiRadioUsed.UseVisualStyleBackColor = true;
            this._uiRadioUsed.Click += new System.EventHandler(this._uiRadioUsed_CheckedChanged);
            // 
            // _checkBox_SelectAll
            // 
            this._checkBox_SelectAll.AutoSize = true;
            this._checkBox_SelectAll.Location = new System.Drawing.Point(15, 17);
            this._checkBox_SelectAll.Name = "_checkBox_SelectAll";
            this._checkBox_SelectAll.Size = new System.Drawing.Size(77, 16);
            this._checkBox_SelectAll.TabIndex = 47;
            this._checkBox_SelectAll.Text = "Select All";
            this._checkBox_SelectAll.UseVisualStyleBackColor = true;
            this._checkBox_SelectAll.Click += new System.EventHandler(this._checkBox_SelectAll_CheckedChanged);
            // 
            // _uiCloseButton
            // 
            this._uiCloseButton.Location = new System.Drawing.Point(343, 565);
            this._uiCloseButton.Name = "_uiCloseButton";
            this._uiCloseButton.Size = new System.Drawing.Size(115, 40);
            this._uiCloseButton.TabIndex = 46;
            this._uiCloseButton.Text = "Close";
            this._uiCloseButton.UseVisualStyleBackColor = true;
            this._uiCloseButton.Click += new System.EventHandler(this._uiCloseButton_Click);
            // 
            // _uiApplyButton
            // 
            this._uiApplyButton.Location = new System.Drawing.Point(200, 565);
            this._uiApplyButton.Name = "_uiApplyButton";
            this._uiApplyButton.Size = new System.Drawing.Size(115, 40);
            this._uiApplyButton.TabIndex = 45;
            this._uiApplyButton.Text = "Apply";
            this._uiApplyButton.UseVisualStyleBackColor = true;
            this._uiApplyButton.Click += new System.EventHandler(this._uiApplyButton_Click);
            // 
            // _uiDeviceListView
            // 
            this._uiDeviceListView.AutoArrange = false;
            this._uiDeviceListView.CheckBoxes = true;
            this._uiDeviceListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._uiDeviceListView.Location = new System.Drawing.Point(11, 42);
            this._uiDeviceListView.Name = "_uiDeviceListView";
            this._uiDeviceListView.Size = new System.Drawing.Size(477, 208);
            this._uiDeviceListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._uiDeviceListView.TabIndex = 48;
            this._uiDeviceListView.UseCompatibleStateImageBehavior = false;
            this._uiDeviceListView.View = System.Windows.Forms.View.Details;
            // 
            // _uiEnterRoomTabPage
            // 
            this._uiEnterRoomTabPage.Controls.Add(this.groupBox5);
            this._uiEnterRoomTabPage.Controls.Add(this.groupBox6);
            this._uiEnterRoomTabPage.Controls.Add(this._uiDeviceListView_Enter);
            this._uiEnterRoomTabPage.Controls.Add(this.groupBox7);
            this._uiEnterRoomTabPage.Controls.Add(this._uiCloseButton_Enter);
            this._uiEnterRoomTabPage.Controls.Add(this._uiApplyButton_Enter);
            this._uiEnterRoomTabPage.Controls.Add(this.groupBox8);
            this._uiEnterRoomTabPage.Controls.Add(this._checkBox_SelectAll_Enter);
            this._uiEnterRoomTabPage.Location = new System.Drawing.Point(4, 22);
            this._uiEnterRoomTabPage.Name = "_uiEnterRoomTabPage";
            this._uiEnterRoomTabPage.Padding = new System.Windows.Forms.Padding(3);
            this._uiEnterRoomTabPage.Size = new System.Drawing.Size(502, 626);
            this._uiEnterRoomTabPage.TabIndex = 1;
            this._uiEnterRoomTabPage.Text = "Control for Ouccupied Room";
            this._uiEnterRoomTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._uiFanSpeedComboBox_Enter);
            this.groupBox5.Controls.Add(this._uiFanSpeedLabel_Enter);
            this.groupBox5.Location = new System.Drawing.Point(15, 416);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(473, 54);
            this.groupBox5.TabIndex = 58;
            this.groupBox5.TabStop = false;
            // 
            // _uiFanSpeedComboBox_Enter
            // 
            this._uiFanSpeedComboBox_Enter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiFanSpeedComboBox_Enter.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uiFanSpeedComboBox_Enter.FormattingEnabled = true;
            this._uiFanSpeedComboBox_Enter.Location = new System.Drawing.Point(225, 16);
            this._uiFanSpeedComboBox_Enter.Name = "_uiFanSpeedComboBox_Enter";
            this._uiFanSpeedComboBox_Enter.Size = new System.Drawing.Size(189, 28);
            this._uiFanSpeedComboBox_Enter.TabIndex = 3;
            // 
            // _uiFanSpeedLabel_Enter
            // 
            this._uiFanSpeedLabel_Enter.AutoSize = true;
            this._uiFanSpeedLabel_Enter.Location = new System.Drawing.Point(58, 26);
            this._uiFanSpeedLabel_Enter.Name = "_uiFanSpeedLabel_Enter";
            this._uiFanSpeedLabel_Enter.Size = new System.Drawing.Size(57, 12);
            this._uiFanSpeedLabel_Enter.TabIndex = 0;
            this._uiFanSpeedLabel_Enter.Text = "풍량 설정";
            this._uiFanSpeedLabel_Enter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this._uiTempTextBox_Enter);
            this.groupBox6.Controls.Add(this._uiSetTempLabel_Enter);
            this.groupBox6.Location = new System.Drawing.Point(15, 487);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(473, 54);
            this.groupBox6.TabIndex = 59;
            this.groupBox6.TabStop = false;
            // 
            // _uiTempTextBox_Enter
            // 
            this._uiTempTextBox_Enter.Font = new System.Drawing.Font("Gulim", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._uiTempTextBox_Enter.Location = new System.Drawing.Point(225, 16);
            this._uiTempTextBox_Enter.Name = "_uiTempTextBox_Enter";
            this._uiTempTextBox_Enter.Size = new System.Drawing.Size(189, 29);
            this._uiTempTextBox_Enter.TabIndex = 4;
            this._uiTempTextBox_Enter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._uiTempTextBox_Enter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._uiTempTextBox_KeyPress);
            // 
            // _uiSetTempLabel_Enter
            // 
            this._uiSetTempLabel_Enter.AutoSize = true;
            this._uiSetTempLabel_Enter.Location = new System.Drawing.Point(60, 27);
            this._uiSetTempLabel_Enter.Name = "_uiSetTempLabel_Enter";
            this._uiSetTempLabel_Enter.Size = new System.Drawing.Size(57, 12);
            this._uiSetTempLabel_Enter.TabIndex = 0;
            this._uiSetTempLabel_Enter.Text = "설정 온도";
            this._uiSetTempLabel_Enter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _uiDeviceListView_Enter
            // 
            this._uiDeviceListView_Enter.AutoArrange = false;
            this._uiDeviceListView_Enter.CheckBoxes = true;
            this._uiDeviceListView_Enter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._uiDeviceListView_Enter.Location = new System.Drawing.Point(11, 42);
            this._uiDeviceListView_Enter.Name = "_uiDeviceListView_Enter";
            this._uiDeviceListView_Enter.Size = new System.Drawing.Size(477, 208);
            this._uiDeviceListView_Enter.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._uiDeviceListView_Enter.TabIndex = 56;
            this._uiDeviceListView_Enter.UseCompatibleStateImageBehavior = false;
            this._uiDeviceListView_Enter.View = System.Windows.Forms.View.Details;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this._uiOperationComboBox_Enter);
            this.groupBox7.Controls.Add(this._uiOperationLabel_Enter);
            this.groupBox7.Location = new System.Drawing.Point(15, 346);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(473, 54);
            this.groupBox7.TabIndex = 60;
            this.groupBox7.TabStop = false;
            // 
            // _uiOperationComboBox_Enter
            // 
            this._uiOperationComboBox_Enter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._uiOperationComboBox_Enter.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uiOperationComboBox_Enter.FormattingEnabled = true;
            this._uiOperationComboBox_Enter.Location = new System.Drawing.Point(225, 16);
            this._uiOperationComboBox_Enter.Name = "_uiOperationComboBox_Enter";
            this._uiOperationComboBox_Enter.Size = new System.Drawing.Size(189, 28);
            this._uiOperationComboBox_Enter.TabIndex = 2;
            // 
            // _uiOperationLabel_Enter
            // 
            this._uiOperationLabel_Enter.AutoSize = true;
            this._uiOperationLabel_Enter.Location = new System.Drawing.Point(58, 26);
            this._uiOperationLabel_Enter.Name = "_uiOperationLabel_Enter";
            this._uiOperationLabel_Enter.Size = new System.Drawing.Size(57, 12);
            this._uiOperationLabel_Enter.TabIndex = 0;
            this._uiOperationLabel_Enter.Text = "운전 모드";
            this._uiOperationLabel_Enter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _uiCloseButton_Enter
            // 
            this._uiCloseButton_Enter.Location = new System.Drawing.Point(343, 565);
            this._uiCloseButton_Enter.Name = "_uiCloseButton_Enter";
            this._uiCloseButton_Enter.Size = new System.Drawing.Size(115, 40);
            this._uiCloseButton_Enter.TabIndex = 54;
            this._uiCloseButton_Enter.Text = "Close";
            this._uiCloseButton_Enter.UseVisualStyleBackColor = true;
            this._uiCloseButton_Enter.Click += new System.EventHandler(this._uiCloseButton_Click);
            // 
            // _uiApplyButton_Enter
            // 
            this._uiApplyButton_Enter.Location = new System.Drawing.Point(200, 565);
            this._uiApplyButton_Enter.Name = "_uiApplyButton_Enter";
            this._uiApplyButton_Enter.Size = new System.Drawing.Size(115, 40);
            this._uiApplyButton_Enter.TabIndex = 53;
            this._uiApplyButton_Enter.Text = "Apply";
            this._uiApplyButton_Enter.UseVisualStyleBackColor = true;
            this._uiApplyButton_Enter.Click += new System.EventHandler(this._uiApplyButton_Enter_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this._uiEnterRoomControlLabel);
            this.groupBox8.Controls.Add(this._uiRadioUnused_Enter);
            this.groupBox8.Controls.Add(this._uiRadioUsed_Enter);
            this.groupBox8.Location = new System.Drawing.Point(15, 274);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(473, 54);
            this.groupBox8.TabIndex = 57;
            this.groupBox8.TabStop = false;
            // 
            // _uiEnterRoomControlLabel
            // 
            this._uiEnterRoomControlLabel.AutoSize = true;
            this._uiEnterRoomControlLabel.Location = new System.Drawing.Point(58, 25);
            this._uiEnterRoomControlLabel.Name = "_uiEnterRoomControlLabel";
            this._uiEnterRoomControlLabel.Size = new System.Drawing.Size(109, 12);
            this._uiEnterRoomControlLabel.TabIndex = 43;
            this._uiEnterRoomControlLabel.Text = "입실제어 사용 설정";
            this._uiEnterRoomControlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _uiRadioUnused_Enter
            // 
            this._uiRadioUnused_Enter.AutoSize = true;
            this._uiRadioUnused_Enter.Location = new System.Drawing.Point(343, 25);
            this._uiRadioUnused_Enter.Name = "_uiRadioUnused_Enter";
            this._uiRadioUnused_Enter.Size = new System.Drawing.Size(65, 16);
            this._uiRadioUnused_Enter.TabIndex = 42;
            this._uiRadioUnused_Enter.Tag = "0";
            this._uiRadioUnused_Enter.Text = "Disable";
            this._uiRadioUnused_Enter.UseVisualStyleBackColor = true;
            this._uiRadioUnused_Enter.CheckedChanged += new System.EventHandler(this._uiRadioUnused_Enter_CheckedChanged);
            // 
            // _uiRadioUsed_Enter
            // 
            this._uiRadioUsed_Enter.AutoSize = true;
            this._uiRadioUsed_Enter.Checked = true;
            this._uiRadioUsed_Enter.Location = new System.Drawing.Point(234, 25);
            this._uiRadioUsed_Enter.Name = "_uiRadioUsed_Enter";
            this._uiRadioUsed_Enter.Size = new System.Drawing.Size(62, 16);
            this._uiRadioUsed_Enter.TabIndex = 1;
            this._uiRadioUsed_Enter.TabStop = true;
            this._uiRadioUsed_Enter.Tag = "1";
            this._uiRadioUsed_Enter.Text = "Enable";
            this._uiRadioUsed_Enter.UseVisualStyleBackColor = true;
            this._uiRadioUsed_Enter.CheckedChanged += new System.EventHandler(this._uiRadioUsed_Enter_CheckedChanged);
            // 
            // _checkBox_SelectAll_Enter
            // 
            this._checkBox_SelectAll_Enter.AutoSize = true;
            this._checkBox_SelectAll_Enter.Location = new System.Drawing.Point(15, 17);
            this._checkBox_SelectAll_Enter.Name = "_checkBox_SelectAll_Enter";
            this._checkBox_SelectAll_Enter.Size = new System.Drawing.Size(77, 16);
            this._checkBox_SelectAll_Enter.TabIndex = 55;
            this._checkBox_SelectAll_Enter.Text = "Select All";
            this._checkBox_SelectAll_Enter.UseVisualStyleBackColor = true;
            this._checkBox_SelectAll_Enter.CheckedChanged += new System.EventHandler(this._checkBox_SelectAll_Enter_CheckedChanged);
            // 
            // EmptyRoomControlDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 652);
            this.Controls.Add(this.tabControl1);
            this.Name = "EmptyRoomControlDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unoccupied-Room Control";
            this.tabControl1.ResumeLayout(false);
            this._uiEmtyRoomTabPage.ResumeLayout(false);
            this._uiEmtyRoomTabPage.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._uiEnterRoomTabPage.ResumeLayout(false);
            this._uiEnterRoomTabPage.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage _uiEmtyRoomTabPage;

        //GroupBox2 Controls
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox _uiOperationComboBox;
        private System.Windows.Forms.Label _uiOperationLabel;

        //GroupBox3
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox _uiFanSpeedComboBox;
        private System.Windows.Forms.Label _uiFanSpeedLabel;

        //GroupBox4
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox _uiTempTextBox;
        private System.Windows.Forms.Label _uiSetTempLabel;

        //GroupBox1
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label _uiEmptyRoomControlLabel;
        private System.Windows.Forms.RadioButton _uiRadioUnused;
        private System.Windows.Forms.RadioButton _uiRadioUsed;

        //ListView Controls
        private System.Windows.Forms.CheckBox _checkBox_SelectAll;
        private System.Windows.Forms.Button _uiCloseButton;
        public System.Windows.Forms.Button _uiApplyButton;
        private System.Windows.Forms.ListView _uiDeviceListView;

        #region  Enter Room
        private System.Windows.Forms.TabPage _uiEnterRoomTabPage;

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox _uiFanSpeedComboBox_Enter;
        private System.Windows.Forms.Label _uiFanSpeedLabel_Enter;

        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox _uiTempTextBox_Enter;
        private System.Windows.Forms.Label _uiSetTempLabel_Enter;

        //ListView Controls
        private System.Windows.Forms.ListView _uiDeviceListView_Enter;

        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox _uiOperationComboBox_Enter;
        private System.Windows.Forms.Label _uiOperationLabel_Enter;
        private System.Windows.Forms.Button _uiCloseButton_Enter;
        public System.Windows.Forms.Button _uiApplyButton_Enter;

        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label _uiEnterRoomControlLabel;
        private System.Windows.Forms.RadioButton _uiRadioUnused_Enter;
        private System.Windows.Forms.RadioButton _uiRadioUsed_Enter;
        private System.Windows.Forms.CheckBox _checkBox_SelectAll_Enter;
        #endregion

        public EmptyRoomControlDialog()
        {
            InitializeComponent();
            Initialize();
        }
    }
}

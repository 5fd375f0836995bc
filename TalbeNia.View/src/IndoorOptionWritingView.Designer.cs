namespace TalbeNia.View
{
    partial class IndoorOptionWritingView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._uiDeviceListView = new System.Windows.Forms.ListView();
            this._checkBox_SelectAll = new System.Windows.Forms.CheckBox();
            this._maskedTextBox_Product0 = new System.Windows.Forms.MaskedTextBox();
            this.label0 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._groupBox_Product = new System.Windows.Forms.GroupBox();
            this._maskedTextBox_Product3 = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._maskedTextBox_Product2 = new System.Windows.Forms.MaskedTextBox();
            this._maskedTextBox_Product1 = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._maskedTextBox_Installation3 = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._maskedTextBox_Installation2 = new System.Windows.Forms.MaskedTextBox();
            this._maskedTextBox_Installation1 = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this._maskedTextBox_Installation0 = new System.Windows.Forms.MaskedTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this._groupBox_CycleOption = new System.Windows.Forms.GroupBox();
            this._maskedTextBox_Cycle3 = new System.Windows.Forms.MaskedTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this._maskedTextBox_Cycle2 = new System.Windows.Forms.MaskedTextBox();
            this._maskedTextBox_Cycle1 = new System.Windows.Forms.MaskedTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this._maskedTextBox_Cycle0 = new System.Windows.Forms.MaskedTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_OptionUI = new System.Windows.Forms.Button();
            this._uiInstall2Label = new System.Windows.Forms.Label();
            this._uiAdditionLabel = new System.Windows.Forms.Label();
            this._groupBox_Install2Option = new System.Windows.Forms.GroupBox();
            this._maskedTextBox_Installation2_3 = new System.Windows.Forms.MaskedTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this._maskedTextBox_Installation2_2 = new System.Windows.Forms.MaskedTextBox();
            this._maskedTextBox_Installation2_1 = new System.Windows.Forms.MaskedTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this._maskedTextBox_Installation2_0 = new System.Windows.Forms.MaskedTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this._uiInstallLabel = new System.Windows.Forms.Label();
            this._uiProductLabel = new System.Windows.Forms.Label();
            this._uiWriteButton = new System.Windows.Forms.Button();
            this._uiOptionFileButton = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this._uiCloseButton = new System.Windows.Forms.Button();
            this._groupBox_Product.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this._groupBox_CycleOption.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this._groupBox_Install2Option.SuspendLayout();
            this.SuspendLayout();
            // 
            // _uiDeviceListView
            // 
            this._uiDeviceListView.AutoArrange = false;
            this._uiDeviceListView.CheckBoxes = true;
            this._uiDeviceListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._uiDeviceListView.Location = new System.Drawing.Point(12, 35);
            this._uiDeviceListView.Name = "_uiDeviceListView";
            this._uiDeviceListView.Size = new System.Drawing.Size(999, 217);
            this._uiDeviceListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._uiDeviceListView.TabIndex = 6;
            this._uiDeviceListView.UseCompatibleStateImageBehavior = false;
            this._uiDeviceListView.View = System.Windows.Forms.View.Details;
            this._uiDeviceListView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this._uiIndoorListView_ColumnWidthChanging);
            this._uiDeviceListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this._uiIndoorListView_ItemCheck);
            // 
            // _checkBox_SelectAll
            // 
            this._checkBox_SelectAll.AutoSize = true;
            this._checkBox_SelectAll.Location = new System.Drawing.Point(19, 12);
            this._checkBox_SelectAll.Name = "_checkBox_SelectAll";
            this._checkBox_SelectAll.Size = new System.Drawing.Size(70, 17);
            this._checkBox_SelectAll.TabIndex = 7;
            this._checkBox_SelectAll.Text = "Select All";
            this._checkBox_SelectAll.UseVisualStyleBackColor = true;
            this._checkBox_SelectAll.CheckedChanged += new System.EventHandler(this._checkBox_SelectAll_CheckedChanged);
            // 
            // _maskedTextBox_Product0
            // 
            this._maskedTextBox_Product0.Location = new System.Drawing.Point(24, 14);
            this._maskedTextBox_Product0.Mask = ">1&&&&";
            this._maskedTextBox_Product0.Name = "_maskedTextBox_Product0";
            this._maskedTextBox_Product0.Size = new System.Drawing.Size(46, 20);
            this._maskedTextBox_Product0.TabIndex = 8;
            this._maskedTextBox_Product0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Product0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(8, 17);
            this.label0.Name = "label0";
            this.label0.Size = new System.Drawing.Size(13, 13);
            this.label0.TabIndex = 9;
            this.label0.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "--";
            // 
            // _groupBox_Product
            // 
            this._groupBox_Product.Controls.Add(this._maskedTextBox_Product3);
            this._groupBox_Product.Controls.Add(this.label6);
            this._groupBox_Product.Controls.Add(this.label7);
            this._groupBox_Product.Controls.Add(this._maskedTextBox_Product2);
            this._groupBox_Product.Controls.Add(this._maskedTextBox_Product1);
            this._groupBox_Product.Controls.Add(this.label5);
            this._groupBox_Product.Controls.Add(this.label2);
            this._groupBox_Product.Controls.Add(this.label3);
            this._groupBox_Product.Controls.Add(this._maskedTextBox_Product0);
            this._groupBox_Product.Controls.Add(this.label1);
            this._groupBox_Product.Controls.Add(this.label0);
            this._groupBox_Product.Location = new System.Drawing.Point(145, 20);
            this._groupBox_Product.Name = "_groupBox_Product";
            this._groupBox_Product.Size = new System.Drawing.Size(309, 41);
            this._groupBox_Product.TabIndex = 11;
            this._groupBox_Product.TabStop = false;
            // 
            // _maskedTextBox_Product3
            // 
            this._maskedTextBox_Product3.Location = new System.Drawing.Point(252, 15);
            this._maskedTextBox_Product3.Mask = ">&&&&&";
            this._maskedTextBox_Product3.Name = "_maskedTextBox_Product3";
            this._maskedTextBox_Product3.Size = new System.Drawing.Size(47, 20);
            this._maskedTextBox_Product3.TabIndex = 15;
            this._maskedTextBox_Product3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Product3.ValidatingType = typeof(int);
            this._maskedTextBox_Product3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(236, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "3";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(223, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "--";
            // 
            // _maskedTextBox_Product2
            // 
            this._maskedTextBox_Product2.Location = new System.Drawing.Point(175, 14);
            this._maskedTextBox_Product2.Mask = ">&&&&&";
            this._maskedTextBox_Product2.Name = "_maskedTextBox_Product2";
            this._maskedTextBox_Product2.Size = new System.Drawing.Size(46, 20);
            this._maskedTextBox_Product2.TabIndex = 12;
            this._maskedTextBox_Product2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Product2.ValidatingType = typeof(int);
            this._maskedTextBox_Product2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // _maskedTextBox_Product1
            // 
            this._maskedTextBox_Product1.Location = new System.Drawing.Point(100, 14);
            this._maskedTextBox_Product1.Mask = ">&&&&&";
            this._maskedTextBox_Product1.Name = "_maskedTextBox_Product1";
            this._maskedTextBox_Product1.Size = new System.Drawing.Size(45, 20);
            this._maskedTextBox_Product1.TabIndex = 11;
            this._maskedTextBox_Product1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Product1.ValidatingType = typeof(int);
            this._maskedTextBox_Product1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(159, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "--";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(84, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._maskedTextBox_Installation3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this._maskedTextBox_Installation2);
            this.groupBox1.Controls.Add(this._maskedTextBox_Installation1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this._maskedTextBox_Installation0);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Location = new System.Drawing.Point(638, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 41);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // _maskedTextBox_Installation3
            // 
            this._maskedTextBox_Installation3.Location = new System.Drawing.Point(252, 15);
            this._maskedTextBox_Installation3.Mask = ">&&&&&";
            this._maskedTextBox_Installation3.Name = "_maskedTextBox_Installation3";
            this._maskedTextBox_Installation3.Size = new System.Drawing.Size(47, 20);
            this._maskedTextBox_Installation3.TabIndex = 15;
            this._maskedTextBox_Installation3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation3.ValidatingType = typeof(int);
            this._maskedTextBox_Installation3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(236, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(224, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "--";
            // 
            // _maskedTextBox_Installation2
            // 
            this._maskedTextBox_Installation2.Location = new System.Drawing.Point(176, 14);
            this._maskedTextBox_Installation2.Mask = ">&&&&&";
            this._maskedTextBox_Installation2.Name = "_maskedTextBox_Installation2";
            this._maskedTextBox_Installation2.Size = new System.Drawing.Size(45, 20);
            this._maskedTextBox_Installation2.TabIndex = 12;
            this._maskedTextBox_Installation2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation2.ValidatingType = typeof(int);
            this._maskedTextBox_Installation2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // _maskedTextBox_Installation1
            // 
            this._maskedTextBox_Installation1.Location = new System.Drawing.Point(101, 14);
            this._maskedTextBox_Installation1.Mask = ">&&&&&";
            this._maskedTextBox_Installation1.Name = "_maskedTextBox_Installation1";
            this._maskedTextBox_Installation1.Size = new System.Drawing.Size(44, 20);
            this._maskedTextBox_Installation1.TabIndex = 11;
            this._maskedTextBox_Installation1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation1.ValidatingType = typeof(int);
            this._maskedTextBox_Installation1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(160, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(13, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "2";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(148, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "--";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(85, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(13, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "1";
            // 
            // _maskedTextBox_Installation0
            // 
            this._maskedTextBox_Installation0.Location = new System.Drawing.Point(27, 14);
            this._maskedTextBox_Installation0.Mask = ">2&&&&";
            this._maskedTextBox_Installation0.Name = "_maskedTextBox_Installation0";
            this._maskedTextBox_Installation0.Size = new System.Drawing.Size(43, 20);
            this._maskedTextBox_Installation0.TabIndex = 8;
            this._maskedTextBox_Installation0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(72, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(13, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "--";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(13, 13);
            this.label13.TabIndex = 9;
            this.label13.Text = "0";
            // 
            // _groupBox_CycleOption
            // 
            this._groupBox_CycleOption.Controls.Add(this._maskedTextBox_Cycle3);
            this._groupBox_CycleOption.Controls.Add(this.label14);
            this._groupBox_CycleOption.Controls.Add(this.label15);
            this._groupBox_CycleOption.Controls.Add(this._maskedTextBox_Cycle2);
            this._groupBox_CycleOption.Controls.Add(this._maskedTextBox_Cycle1);
            this._groupBox_CycleOption.Controls.Add(this.label16);
            this._groupBox_CycleOption.Controls.Add(this.label17);
            this._groupBox_CycleOption.Controls.Add(this.label18);
            this._groupBox_CycleOption.Controls.Add(this._maskedTextBox_Cycle0);
            this._groupBox_CycleOption.Controls.Add(this.label19);
            this._groupBox_CycleOption.Controls.Add(this.label20);
            this._groupBox_CycleOption.Location = new System.Drawing.Point(145, 76);
            this._groupBox_CycleOption.Name = "_groupBox_CycleOption";
            this._groupBox_CycleOption.Size = new System.Drawing.Size(309, 41);
            this._groupBox_CycleOption.TabIndex = 21;
            this._groupBox_CycleOption.TabStop = false;
            // 
            // _maskedTextBox_Cycle3
            // 
            this._maskedTextBox_Cycle3.Location = new System.Drawing.Point(254, 15);
            this._maskedTextBox_Cycle3.Mask = ">&&&&&";
            this._maskedTextBox_Cycle3.Name = "_maskedTextBox_Cycle3";
            this._maskedTextBox_Cycle3.Size = new System.Drawing.Size(45, 20);
            this._maskedTextBox_Cycle3.TabIndex = 15;
            this._maskedTextBox_Cycle3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Cycle3.ValidatingType = typeof(int);
            this._maskedTextBox_Cycle3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(238, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(13, 13);
            this.label14.TabIndex = 17;
            this.label14.Text = "3";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(226, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(13, 13);
            this.label15.TabIndex = 16;
            this.label15.Text = "--";
            // 
            // _maskedTextBox_Cycle2
            // 
            this._maskedTextBox_Cycle2.Location = new System.Drawing.Point(177, 14);
            this._maskedTextBox_Cycle2.Mask = ">&&&&&";
            this._maskedTextBox_Cycle2.Name = "_maskedTextBox_Cycle2";
            this._maskedTextBox_Cycle2.Size = new System.Drawing.Size(43, 20);
            this._maskedTextBox_Cycle2.TabIndex = 12;
            this._maskedTextBox_Cycle2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Cycle2.ValidatingType = typeof(int);
            this._maskedTextBox_Cycle2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // _maskedTextBox_Cycle1
            // 
            this._maskedTextBox_Cycle1.Location = new System.Drawing.Point(103, 14);
            this._maskedTextBox_Cycle1.Mask = ">&&&&&";
            this._maskedTextBox_Cycle1.Name = "_maskedTextBox_Cycle1";
            this._maskedTextBox_Cycle1.Size = new System.Drawing.Size(42, 20);
            this._maskedTextBox_Cycle1.TabIndex = 11;
            this._maskedTextBox_Cycle1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Cycle1.ValidatingType = typeof(int);
            this._maskedTextBox_Cycle1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(161, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(13, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "2";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(149, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(13, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "--";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(87, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(13, 13);
            this.label18.TabIndex = 12;
            this.label18.Text = "1";
            // 
            // _maskedTextBox_Cycle0
            // 
            this._maskedTextBox_Cycle0.Location = new System.Drawing.Point(27, 14);
            this._maskedTextBox_Cycle0.Mask = ">3&&&&";
            this._maskedTextBox_Cycle0.Name = "_maskedTextBox_Cycle0";
            this._maskedTextBox_Cycle0.Size = new System.Drawing.Size(43, 20);
            this._maskedTextBox_Cycle0.TabIndex = 8;
            this._maskedTextBox_Cycle0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Cycle0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxKeyDown);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(74, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(13, 13);
            this.label19.TabIndex = 10;
            this.label19.Text = "--";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(13, 13);
            this.label20.TabIndex = 9;
            this.label20.Text = "0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn_OptionUI);
            this.groupBox3.Controls.Add(this._uiInstall2Label);
            this.groupBox3.Controls.Add(this._uiAdditionLabel);
            this.groupBox3.Controls.Add(this._groupBox_Install2Option);
            this.groupBox3.Controls.Add(this._uiInstallLabel);
            this.groupBox3.Controls.Add(this._uiProductLabel);
            this.groupBox3.Controls.Add(this._groupBox_Product);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this._groupBox_CycleOption);
            this.groupBox3.Location = new System.Drawing.Point(12, 271);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(999, 137);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "[ Option Code ]";
            // 
            // btn_OptionUI
            // 
            this.btn_OptionUI.Font = new System.Drawing.Font("Gulim", 9F);
            this.btn_OptionUI.Location = new System.Drawing.Point(951, 34);
            this.btn_OptionUI.Name = "btn_OptionUI";
            this.btn_OptionUI.Size = new System.Drawing.Size(41, 25);
            this.btn_OptionUI.TabIndex = 34;
            this.btn_OptionUI.Text = ".......";
            this.btn_OptionUI.UseVisualStyleBackColor = true;
            this.btn_OptionUI.Click += new System.EventHandler(this.btn_OptionUI_Click);
            // 
            // _uiInstall2Label
            // 
            this._uiInstall2Label.AutoSize = true;
            this._uiInstall2Label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._uiInstall2Label.Location = new System.Drawing.Point(537, 93);
            this._uiInstall2Label.Name = "_uiInstall2Label";
            this._uiInstall2Label.Size = new System.Drawing.Size(91, 13);
            this._uiInstall2Label.TabIndex = 33;
            this._uiInstall2Label.Text = "Installation Code2";
            // 
            // _uiAdditionLabel
            // 
            this._uiAdditionLabel.AutoSize = true;
            this._uiAdditionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._uiAdditionLabel.Location = new System.Drawing.Point(54, 94);
            this._uiAdditionLabel.Name = "_uiAdditionLabel";
            this._uiAdditionLabel.Size = new System.Drawing.Size(73, 13);
            this._uiAdditionLabel.TabIndex = 31;
            this._uiAdditionLabel.Text = "Addition Code";
            // 
            // _groupBox_Install2Option
            // 
            this._groupBox_Install2Option.Controls.Add(this._maskedTextBox_Installation2_3);
            this._groupBox_Install2Option.Controls.Add(this.label23);
            this._groupBox_Install2Option.Controls.Add(this.label24);
            this._groupBox_Install2Option.Controls.Add(this._maskedTextBox_Installation2_2);
            this._groupBox_Install2Option.Controls.Add(this._maskedTextBox_Installation2_1);
            this._groupBox_Install2Option.Controls.Add(this.label25);
            this._groupBox_Install2Option.Controls.Add(this.label26);
            this._groupBox_Install2Option.Controls.Add(this.label27);
            this._groupBox_Install2Option.Controls.Add(this._maskedTextBox_Installation2_0);
            this._groupBox_Install2Option.Controls.Add(this.label28);
            this._groupBox_Install2Option.Controls.Add(this.label29);
            this._groupBox_Install2Option.Location = new System.Drawing.Point(638, 76);
            this._groupBox_Install2Option.Name = "_groupBox_Install2Option";
            this._groupBox_Install2Option.Size = new System.Drawing.Size(309, 41);
            this._groupBox_Install2Option.TabIndex = 32;
            this._groupBox_Install2Option.TabStop = false;
            // 
            // _maskedTextBox_Installation2_3
            // 
            this._maskedTextBox_Installation2_3.Location = new System.Drawing.Point(254, 15);
            this._maskedTextBox_Installation2_3.Mask = ">&&&&&";
            this._maskedTextBox_Installation2_3.Name = "_maskedTextBox_Installation2_3";
            this._maskedTextBox_Installation2_3.Size = new System.Drawing.Size(45, 20);
            this._maskedTextBox_Installation2_3.TabIndex = 15;
            this._maskedTextBox_Installation2_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation2_3.ValidatingType = typeof(int);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(238, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(13, 13);
            this.label23.TabIndex = 17;
            this.label23.Text = "3";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(226, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(13, 13);
            this.label24.TabIndex = 16;
            this.label24.Text = "--";
            // 
            // _maskedTextBox_Installation2_2
            // 
            this._maskedTextBox_Installation2_2.Location = new System.Drawing.Point(177, 14);
            this._maskedTextBox_Installation2_2.Mask = ">&&&&&";
            this._maskedTextBox_Installation2_2.Name = "_maskedTextBox_Installation2_2";
            this._maskedTextBox_Installation2_2.Size = new System.Drawing.Size(43, 20);
            this._maskedTextBox_Installation2_2.TabIndex = 12;
            this._maskedTextBox_Installation2_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation2_2.ValidatingType = typeof(int);
            // 
            // _maskedTextBox_Installation2_1
            // 
            this._maskedTextBox_Installation2_1.Location = new System.Drawing.Point(103, 14);
            this._maskedTextBox_Installation2_1.Mask = ">&&&&&";
            this._maskedTextBox_Installation2_1.Name = "_maskedTextBox_Installation2_1";
            this._maskedTextBox_Installation2_1.Size = new System.Drawing.Size(42, 20);
            this._maskedTextBox_Installation2_1.TabIndex = 11;
            this._maskedTextBox_Installation2_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox_Installation2_1.ValidatingType = typeof(int);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label25.Location = new System.Drawing.Point(161, 17);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(13, 13);
            this.label25.TabIndex = 13;
            this.label25.Text = "2";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(149, 17);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(13, 13);
            this.label26.TabIndex = 13;
            this.label26.Text = "--";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(87, 17);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 12;
            this.label27.Text = "1";
            // 
            // _maskedTextBox_Installation2_0
            // 
            this._maskedTextBox_Installation2_0.Location = new System.Drawing.Point(27, 14);
            this._maskedTextBox_Installation2_0.Mask = ">5&&&&";
            this._maskedTextBox_Installation2_0.Name = "_maskedTextBox_Installation2_0";
            this._maskedTextBox_Installation2_0.Size = new System.Drawing.Size(43, 20);
            this._maskedTextBox_Installation2_0.TabIndex = 8;
            this._maskedTextBox_Installation2_0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label28.Location = new System.Drawing.Point(74, 17);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(13, 13);
            this.label28.TabIndex = 10;
            this.label28.Text = "--";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label29.Location = new System.Drawing.Point(8, 17);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(13, 13);
            this.label29.TabIndex = 9;
            this.label29.Text = "0";
            // 
            // _uiInstallLabel
            // 
            this._uiInstallLabel.AutoSize = true;
            this._uiInstallLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._uiInstallLabel.Location = new System.Drawing.Point(537, 36);
            this._uiInstallLabel.Name = "_uiInstallLabel";
            this._uiInstallLabel.Size = new System.Drawing.Size(85, 13);
            this._uiInstallLabel.TabIndex = 30;
            this._uiInstallLabel.Text = "Installation Code";
            // 
            // _uiProductLabel
            // 
            this._uiProductLabel.AutoSize = true;
            this._uiProductLabel.Location = new System.Drawing.Point(51, 36);
            this._uiProductLabel.Name = "_uiProductLabel";
            this._uiProductLabel.Size = new System.Drawing.Size(72, 13);
            this._uiProductLabel.TabIndex = 29;
            this._uiProductLabel.Text = "Product Code";
            this._uiProductLabel.Click += new System.EventHandler(this._uiProductLabel_Click);
            // 
            // _uiWriteButton
            // 
            this._uiWriteButton.Location = new System.Drawing.Point(696, 427);
            this._uiWriteButton.Name = "_uiWriteButton";
            this._uiWriteButton.Size = new System.Drawing.Size(99, 54);
            this._uiWriteButton.TabIndex = 24;
            this._uiWriteButton.Text = "Write Option";
            this._uiWriteButton.UseVisualStyleBackColor = true;
            this._uiWriteButton.Click += new System.EventHandler(this._uiWriteButton_Click);
            // 
            // _uiOptionFileButton
            // 
            this._uiOptionFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._uiOptionFileButton.Location = new System.Drawing.Point(505, 427);
            this._uiOptionFileButton.Name = "_uiOptionFileButton";
            this._uiOptionFileButton.Size = new System.Drawing.Size(107, 54);
            this._uiOptionFileButton.TabIndex = 28;
            this._uiOptionFileButton.Text = "Open Option File";
            this._uiOptionFileButton.UseVisualStyleBackColor = true;
            this._uiOptionFileButton.Click += new System.EventHandler(this._uiOptionFileButton_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(30, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(0, 13);
            this.label21.TabIndex = 30;
            // 
            // _uiCloseButton
            // 
            this._uiCloseButton.Location = new System.Drawing.Point(879, 427);
            this._uiCloseButton.Name = "_uiCloseButton";
            this._uiCloseButton.Size = new System.Drawing.Size(99, 54);
            this._uiCloseButton.TabIndex = 33;
            this._uiCloseButton.Text = "Close";
            this._uiCloseButton.UseVisualStyleBackColor = true;
            this._uiCloseButton.Click += new System.EventHandler(this._uiCloseButton_Click);
            // 
            // IndoorOptionWritingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 492);
            this.Controls.Add(this._uiCloseButton);
            this.Controls.Add(this._uiWriteButton);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this._checkBox_SelectAll);
            this.Controls.Add(this._uiOptionFileButton);
            this.Controls.Add(this._uiDeviceListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndoorOptionWritingView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Indoor Option Writing";
            this.Load += new System.EventHandler(this.IndoorOptionWritingView_Load);
            this._groupBox_Product.ResumeLayout(false);
            this._groupBox_Product.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._groupBox_CycleOption.ResumeLayout(false);
            this._groupBox_CycleOption.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this._groupBox_Install2Option.ResumeLayout(false);
            this._groupBox_Install2Option.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView _uiDeviceListView;
        private System.Windows.Forms.CheckBox _checkBox_SelectAll;
        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox _groupBox_Product;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox _groupBox_CycleOption;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.Button _uiWriteButton;
        private System.Windows.Forms.Button _uiOptionFileButton;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Product0;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Product3;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Product2;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Product1;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation3;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation2;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation1;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation0;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Cycle3;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Cycle2;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Cycle1;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Cycle0;
        private System.Windows.Forms.Label _uiAdditionLabel;
        private System.Windows.Forms.Label _uiInstallLabel;
        private System.Windows.Forms.Label _uiProductLabel;
        private System.Windows.Forms.Button _uiCloseButton;
        private System.Windows.Forms.Label _uiInstall2Label;
        private System.Windows.Forms.GroupBox _groupBox_Install2Option;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation2_3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation2_2;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation2_1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        public System.Windows.Forms.MaskedTextBox _maskedTextBox_Installation2_0;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btn_OptionUI;
    }
}

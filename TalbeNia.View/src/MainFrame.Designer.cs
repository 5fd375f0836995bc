namespace TalbeNia.View
{
	partial class MainFrame
	{		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel8 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel9 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel10 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel11 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel12 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetCategory = new Infragistics.Win.UltraWinToolbars.OptionSet("Category");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSetProjects = new Infragistics.Win.UltraWinToolbars.OptionSet("Projects");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolItemOpenRecordFile = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Record File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolItemOpenProject = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Open Project");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolItemSelPort = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Select Port");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolConnect = new Infragistics.Win.UltraWinToolbars.ButtonTool("Connect");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBlank1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blank");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBlank2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blank");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBlank3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blank");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBlank4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blank");
            Infragistics.Win.UltraWinToolbars.LabelTool labelToolRecentlyUsed = new Infragistics.Win.UltraWinToolbars.LabelTool("Recently Used");
            Infragistics.Win.UltraWinToolbars.ListTool listToolRecentlyUsedList = new Infragistics.Win.UltraWinToolbars.ListTool("Recently Used List");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTabHome = new Infragistics.Win.UltraWinToolbars.RibbonTab("Home");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupSerialPort = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Serial Port");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHomeConnect = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuHome_SerialPort_Connect");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup2 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Controller");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Control Unoccupied Room");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("K Button Control");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ETOController");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup3 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Site Info");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHomeBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool("Start Backup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHomeOpenDir = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open directory");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup4 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Layout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDefaultDisplay = new Infragistics.Win.UltraWinToolbars.ButtonTool("DefaultDisplay");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup5 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Management");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolReportWizard = new Infragistics.Win.UltraWinToolbars.ButtonTool("Report Wizard");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup6 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("controlUnit");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Control unit");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTabTrend = new Infragistics.Win.UltraWinToolbars.RibbonTab("Trend Graph");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupView = new Infragistics.Win.UltraWinToolbars.RibbonGroup("View");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTrendAdd = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Trend");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupGraph = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Graph");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTrendAddValue = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Value");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTrendDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrendDeleteItem");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryToolTrendSelect = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("TrendSelectedItems");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupYAxis = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Y-Axis");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonToolAutoZoom = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AutoZoom", "");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxToolZoomMax = new Infragistics.Win.UltraWinToolbars.TextBoxTool("ZoomTop");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxToolZoomMin = new Infragistics.Win.UltraWinToolbars.TextBoxTool("ZoomBottom");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolApply = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyBoundary");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupTimeLine = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Timeline");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCumulate = new Infragistics.Win.UltraWinToolbars.ButtonTool("AccumulateTime");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboToolzoomStep = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Period");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTabReplay = new Infragistics.Win.UltraWinToolbars.RibbonTab("Replay");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupPlayer = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Player");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerToolTrackBar = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ReplayControlContainer");
            Infragistics.Win.UltraWinToolbars.LabelTool labelToolSpeedLabel = new Infragistics.Win.UltraWinToolbars.LabelTool("SpeedLabel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSpeedUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpeedUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSpeedDown = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpeedDown");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTabAddon = new Infragistics.Win.UltraWinToolbars.RibbonTab("Add-On");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupAdress = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Address");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAdress = new Infragistics.Win.UltraWinToolbars.ButtonTool("RawdataViewer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTenantAddr = new Infragistics.Win.UltraWinToolbars.ButtonTool("Setting Tenant Address");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupUpdate = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Update");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDeviceUpdate = new Infragistics.Win.UltraWinToolbars.ButtonTool( "DeviceUpdate" );
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolUartUpdate = new Infragistics.Win.UltraWinToolbars.ButtonTool("UART_Update");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupOption = new Infragistics.Win.UltraWinToolbars.RibbonGroup("OptionWrite");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolEEPROM = new Infragistics.Win.UltraWinToolbars.ButtonTool("EEPROM Writer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolOptionWrite = new Infragistics.Win.UltraWinToolbars.ButtonTool("IndoorOptionWriter");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupDataBackup = new Infragistics.Win.UltraWinToolbars.RibbonGroup("DataBackup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBackup = new Infragistics.Win.UltraWinToolbars.ButtonTool("Abnormal Data Backup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAutoStartUpResult = new Infragistics.Win.UltraWinToolbars.ButtonTool("Auto Start Up Result");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupRefrigerant = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Refrigerant");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolRefrigerantDetect = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refrigerant Detect");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup1 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("HW Test View");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHWTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("HWTest");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTabHelp = new Infragistics.Win.UltraWinToolbars.RibbonTab("Help");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroupContents = new Infragistics.Win.UltraWinToolbars.RibbonGroup("Contents");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolErrorCode = new Infragistics.Win.UltraWinToolbars.ButtonTool("Error code");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolValidBoundary = new Infragistics.Win.UltraWinToolbars.ButtonTool("Range of valid value");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolManual = new Infragistics.Win.UltraWinToolbars.ButtonTool("Manual");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup11 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("About");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAboutDeepVeiw = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutTalbeNia");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MainmenuStart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SubmenuStart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SubmenuStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SubmenuSetFile");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MainmenuHelp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SubmenuStart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SubmenuStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SubmenuSetFile");
            Infragistics.Win.UltraWinToolbars.TaskPaneTool taskPaneToolSimulation = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("TaskPaneSimulation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RawDataView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DataBackup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remocon");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Graph");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolItemOpenProjectMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Open Project");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolItemOpenRecordFileMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Record File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolItemSelPortMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Select Port");
            Infragistics.Win.UltraWinToolbars.ListTool listToolPortName = new Infragistics.Win.UltraWinToolbars.ListTool("Port Name");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCloseMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.LabelTool labelToolRecentlyUsedMenu = new Infragistics.Win.UltraWinToolbars.LabelTool("Recently Used");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerToolTrackBarMenu = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ReplayControlContainer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolReplayerSpeedUpMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpeedUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolReplayerSpeedDownMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpeedDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTrendAddValueMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Value");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryToolTrendSelectMenu = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("TrendSelectedItems");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelToolTrendCaption = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelTool1");
            Infragistics.Win.UltraWinToolbars.LabelTool labelToolGraph = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelTool2");
            Infragistics.Win.UltraWinToolbars.ListTool listToolPortNameMenu = new Infragistics.Win.UltraWinToolbars.ListTool("Port Name");
            Infragistics.Win.UltraWinToolbars.ListTool listToolRecentlyUsedListMenu = new Infragistics.Win.UltraWinToolbars.ListTool("Recently Used List");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelToolReplayPlayerLabel = new Infragistics.Win.UltraWinToolbars.LabelTool("SpeedLabel");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonToolAutoZoomMenu = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AutoZoom", "");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxToolZoomMinMenu = new Infragistics.Win.UltraWinToolbars.TextBoxTool("ZoomBottom");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxToolZoomMaxMenu = new Infragistics.Win.UltraWinToolbars.TextBoxTool("ZoomTop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolGraphApplyMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyBoundary");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCumulateMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("AccumulateTime");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboToolzoomStepMenu = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Period");
            Infragistics.Win.ValueList valueListzoomStep = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItemMin1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemMin2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemMin3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemMin5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemMin10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemMin30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemMin60 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSelectMode = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enter Select Mode");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonToolShowController = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Controller", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolGridExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExportExcel");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExportDeleteItem");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTrendDeleteMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrendDeleteItem");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAdressMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("RawdataViewer");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolControllerMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Controller");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolContoller = new Infragistics.Win.UltraWinToolbars.ButtonTool("Connect");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxToolExportTimeInterval = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("GridExportTimeInterval");
            Infragistics.Win.ValueList valueListzoomStep1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItemInterval1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItemInterval8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("AboutTalbeNia");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDetail = new Infragistics.Win.UltraWinToolbars.ButtonTool("Start Backup");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolErrorCodeMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Error code");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolValidMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Range of valid value");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolOpenDir = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open directory");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHomeConnectMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("MenuHome_SerialPort_Connect");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDefaultDisplayMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("DefaultDisplay");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBackupMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Abnormal Data Backup");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolRefrigerantDetectMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refrigerant Detect");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolOption = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolOptionWriteMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("EEPROM Writer");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolLabelManagement = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All Items");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolBlankMenu1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Blank");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolOptionWriterMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("IndoorOptionWriter");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolReportMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Report Wizard");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolStartAutoUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Auto Start Up Result");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Manual");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuAutoZoom = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeviceLevelSetting");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonDeviceUpdate = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeviceUpdate");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonDeviceUpdateMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("UART_Update");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolNewTrend = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Trend");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController2Menu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Control Unoccupied Room");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboToolControlUnit = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Control unit");
            Infragistics.Win.ValueList valueListControlUnit = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController3Menu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Control Occupied Room");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolRawdataViewerMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("K Button Control");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolTenantAddrMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Setting Tenant Address");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolHWTestMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("HWTest");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolController1Menu = new Infragistics.Win.UltraWinToolbars.ButtonTool("ETOController");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            this.pictureBox_ReceivePacket = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this._ultraDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainViewUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainViewAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this._statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this._MainView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._uiReplayPlayer = new TalbeNia.View.RecordPlayer();
            this._uiRibbonManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._ultraDockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._statusBar)).BeginInit();
            this._statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._uiRibbonManager)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_ReceivePacket
            // 
            resources.ApplyResources(this.pictureBox_ReceivePacket, "pictureBox_ReceivePacket");
            this.pictureBox_ReceivePacket.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_ReceivePacket.BorderShadowColor = System.Drawing.Color.Empty;
            this.pictureBox_ReceivePacket.Image = global::TalbeNia.View.Properties.Resources.Status_Gray;
            this.pictureBox_ReceivePacket.Name = "pictureBox_ReceivePacket";
            // 
            // _ultraDockManager
            // 
            this._ultraDockManager.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.VisualStudio2005;
            this._ultraDockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this._ultraDockManager.HostControl = this;
            this._ultraDockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this._ultraDockManager.ShowDisabledButtons = false;
            this._ultraDockManager.UnpinnedTabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            this._ultraDockManager.UseDefaultContextMenus = false;
            this._ultraDockManager.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
            // 
            // _MainViewUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._MainViewUnpinnedTabAreaLeft, "_MainViewUnpinnedTabAreaLeft");
            this._MainViewUnpinnedTabAreaLeft.Name = "_MainViewUnpinnedTabAreaLeft";
            this._MainViewUnpinnedTabAreaLeft.Owner = this._ultraDockManager;
            // 
            // _MainViewUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._MainViewUnpinnedTabAreaRight, "_MainViewUnpinnedTabAreaRight");
            this._MainViewUnpinnedTabAreaRight.Name = "_MainViewUnpinnedTabAreaRight";
            this._MainViewUnpinnedTabAreaRight.Owner = this._ultraDockManager;
            // 
            // _MainViewUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._MainViewUnpinnedTabAreaTop, "_MainViewUnpinnedTabAreaTop");
            this._MainViewUnpinnedTabAreaTop.Name = "_MainViewUnpinnedTabAreaTop";
            this._MainViewUnpinnedTabAreaTop.Owner = this._ultraDockManager;
            // 
            // _MainViewUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._MainViewUnpinnedTabAreaBottom, "_MainViewUnpinnedTabAreaBottom");
            this._MainViewUnpinnedTabAreaBottom.Name = "_MainViewUnpinnedTabAreaBottom";
            this._MainViewUnpinnedTabAreaBottom.Owner = this._ultraDockManager;
            // 
            // _MainViewAutoHideControl
            // 
            resources.ApplyResources(this._MainViewAutoHideControl, "_MainViewAutoHideControl");
            this._MainViewAutoHideControl.Name = "_MainViewAutoHideControl";
            this._MainViewAutoHideControl.Owner = this._ultraDockManager;
            // 
            // _statusBar
            // 
            this._statusBar.Controls.Add(this.pictureBox_ReceivePacket);
            resources.ApplyResources(this._statusBar, "_statusBar");
            this._statusBar.Name = "_statusBar";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel1.Width = 75;
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel2.Width = 130;
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.VersionInfo;
            ultraStatusPanel5.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel5.Width = 10;
            ultraStatusPanel6.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel6.Visible = false;
            ultraStatusPanel6.Width = 20;
            ultraStatusPanel7.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel7.Width = 50;
            ultraStatusPanel8.Enabled = false;
            ultraStatusPanel8.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel8.Visible = false;
            ultraStatusPanel8.Width = 20;
            ultraStatusPanel9.Width = 90;
            ultraStatusPanel10.Width = 50;
            ultraStatusPanel11.Control = this.pictureBox_ReceivePacket;
            ultraStatusPanel11.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel11.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ControlContainer;
            ultraStatusPanel11.Width = 20;
            appearance43.BackColor = System.Drawing.Color.Transparent;
            appearance43.Image = global::TalbeNia.View.Properties.Resources.StatusPanelControlEnabled;
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            resources.ApplyResources(appearance43, "appearance43");
            appearance43.ForceApplyResources = "FontData|";
            ultraStatusPanel12.Appearance = appearance43;
            ultraStatusPanel12.Enabled = false;
            ultraStatusPanel12.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            this._statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7,
            ultraStatusPanel8,
            ultraStatusPanel9,
            ultraStatusPanel10,
            ultraStatusPanel11,
            ultraStatusPanel12});
            this._statusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
            this._statusBar.WrapText = false;
            // 
            // _MainView_Toolbars_Dock_Area_Right
            // 
            this._MainView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this._MainView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MainView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainView_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._MainView_Toolbars_Dock_Area_Right, "_MainView_Toolbars_Dock_Area_Right");
            this._MainView_Toolbars_Dock_Area_Right.Name = "_MainView_Toolbars_Dock_Area_Right";
            this._MainView_Toolbars_Dock_Area_Right.ToolbarsManager = this._uiRibbonManager;
            // 
            // _MainView_Toolbars_Dock_Area_Left
            // 
            this._MainView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this._MainView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MainView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainView_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._MainView_Toolbars_Dock_Area_Left, "_MainView_Toolbars_Dock_Area_Left");
            this._MainView_Toolbars_Dock_Area_Left.Name = "_MainView_Toolbars_Dock_Area_Left";
            this._MainView_Toolbars_Dock_Area_Left.ToolbarsManager = this._uiRibbonManager;
            // 
            // _MainView_Toolbars_Dock_Area_Bottom
            // 
            this._MainView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this._MainView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MainView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MainView_Toolbars_Dock_Area_Bottom, "_MainView_Toolbars_Dock_Area_Bottom");
            this._MainView_Toolbars_Dock_Area_Bottom.Name = "_MainView_Toolbars_Dock_Area_Bottom";
            this._MainView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._uiRibbonManager;
            // 
            // _MainView_Toolbars_Dock_Area_Top
            // 
            this._MainView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this._MainView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MainView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MainView_Toolbars_Dock_Area_Top, "_MainView_Toolbars_Dock_Area_Top");
            this._MainView_Toolbars_Dock_Area_Top.Name = "_MainView_Toolbars_Dock_Area_Top";
            this._MainView_Toolbars_Dock_Area_Top.ToolbarsManager = this._uiRibbonManager;
            // 
            // _uiReplayPlayer
            // 
            this._uiReplayPlayer.CurrentTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this._uiReplayPlayer.EndTime = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this._uiReplayPlayer.IsPlayOn = false;
            resources.ApplyResources(this._uiReplayPlayer, "_uiReplayPlayer");
            this._uiReplayPlayer.Name = "_uiReplayPlayer";
            this._uiReplayPlayer.StartTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // _uiRibbonManager
            // 
            this._uiRibbonManager.DesignerFlags = 1;
            this._uiRibbonManager.DockWithinContainer = this;
            this._uiRibbonManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this._uiRibbonManager.ImageSizeLarge = new System.Drawing.Size(40, 40);
            this._uiRibbonManager.ImageTransparentColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this._uiRibbonManager.MenuSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this._uiRibbonManager.Office2007UICompatibility = false;
            this._uiRibbonManager.OptionSets.Add(optionSetCategory);
            this._uiRibbonManager.OptionSets.Add(optionSetProjects);
            this._uiRibbonManager.Ribbon.ApplicationMenu.FooterToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolOptions});
            buttonToolConnect.InstanceProps.RecentlyUsed = false;
            this._uiRibbonManager.Ribbon.ApplicationMenu.ToolAreaLeft.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolItemOpenRecordFile,
            popupMenuToolItemOpenProject,
            popupMenuToolItemSelPort,
            buttonToolConnect,
            buttonToolClose,
            buttonToolBlank1,
            buttonToolBlank2,
            buttonToolBlank3,
            buttonToolBlank4});
            listToolRecentlyUsedList.InstanceProps.IsFirstInGroup = false;
            this._uiRibbonManager.Ribbon.ApplicationMenu.ToolAreaRight.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelToolRecentlyUsed,
            listToolRecentlyUsedList});
            this._uiRibbonManager.Ribbon.ApplicationMenuButtonImage = ((System.Drawing.Image)(resources.GetObject("_uiRibbonManager.Ribbon.ApplicationMenuButtonImage")));
            resources.ApplyResources(ribbonTabHome, "ribbonTab1");
            resources.ApplyResources(ribbonGroupSerialPort, "ribbonGroup1");
            buttonToolHomeConnect.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupSerialPort.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolHomeConnect});
            resources.ApplyResources(ribbonGroup2, "ribbonGroup2");
            buttonToolController1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolController2.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolController3.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolController4.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolController1,
            buttonToolController2,
            buttonToolController3,
            buttonToolController4});
            resources.ApplyResources(ribbonGroup3, "ribbonGroup3");
            buttonToolHomeBackup.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolHomeOpenDir.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolHomeBackup,
            buttonToolHomeOpenDir});
            resources.ApplyResources(ribbonGroup4, "ribbonGroup4");
            buttonToolDefaultDisplay.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolDefaultDisplay});
            resources.ApplyResources(ribbonGroup5, "ribbonGroup5");
            buttonToolReportWizard.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolReportWizard});
            resources.ApplyResources(ribbonGroup6, "ribbonGroup6");
            comboTool1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;
            ribbonGroup6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboTool1});
            ribbonTabHome.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroupSerialPort,
            ribbonGroup2,
            ribbonGroup3,
            ribbonGroup4,
            ribbonGroup5,
            ribbonGroup6});
            resources.ApplyResources(ribbonTabTrend, "ribbonTab2");
            resources.ApplyResources(ribbonGroupView, "ribbonGroup7");
            buttonToolTrendAdd.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupView.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolTrendAdd});
            resources.ApplyResources(ribbonGroupGraph, "ribbonGroup8");
            buttonToolTrendAddValue.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolTrendDelete.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupGraph.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolTrendAddValue,
            buttonToolTrendDelete,
            popupGalleryToolTrendSelect});
            resources.ApplyResources(ribbonGroupYAxis, "ribbonGroup9");
            stateButtonToolAutoZoom.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupYAxis.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonToolAutoZoom,
            textBoxToolZoomMax,
            textBoxToolZoomMin,
            buttonToolApply});
            resources.ApplyResources(ribbonGroupTimeLine, "ribbonGroup10");
            buttonToolCumulate.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;
            ribbonGroupTimeLine.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolCumulate,
            comboToolzoomStep});
            ribbonTabTrend.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroupView,
            ribbonGroupGraph,
            ribbonGroupYAxis,
            ribbonGroupTimeLine});
            resources.ApplyResources(ribbonTabReplay, "ribbonTab3");
            resources.ApplyResources(ribbonGroupPlayer, "ribbonGroup11");
            ribbonGroupPlayer.LayoutAlignment = Infragistics.Win.UltraWinToolbars.RibbonGroupLayoutAlignment.Center;
            controlContainerToolTrackBar.CanSetWidth = true;
            controlContainerToolTrackBar.ControlName = "_uiReplayPlayer";
            controlContainerToolTrackBar.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
            controlContainerToolTrackBar.InstanceProps.IsFirstInGroup = true;
            controlContainerToolTrackBar.InstanceProps.MinimumSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            controlContainerToolTrackBar.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            controlContainerToolTrackBar.InstanceProps.Width = 683;
            labelToolSpeedLabel.InstanceProps.ButtonGroup = "Speed";
            labelToolSpeedLabel.InstanceProps.MinimumSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            labelToolSpeedLabel.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            labelToolSpeedLabel.InstanceProps.Width = 24;
            buttonToolSpeedUp.InstanceProps.ButtonGroup = "Speed";
            buttonToolSpeedUp.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolSpeedDown.InstanceProps.ButtonGroup = "Speed";
            buttonToolSpeedDown.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupPlayer.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerToolTrackBar,
            labelToolSpeedLabel,
            buttonToolSpeedUp,
            buttonToolSpeedDown});
            ribbonTabReplay.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroupPlayer});
            resources.ApplyResources(ribbonTabAddon, "ribbonTab4");
            resources.ApplyResources(ribbonGroupAdress, "ribbonGroup12");
            buttonToolAdress.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolTenantAddr.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupAdress.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolAdress,
            buttonToolTenantAddr});
            resources.ApplyResources(ribbonGroupUpdate, "ribbonGroup13");
            buttonToolDeviceUpdate.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolUartUpdate.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupUpdate.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolDeviceUpdate,
            buttonToolUartUpdate});
            resources.ApplyResources(ribbonGroupOption, "ribbonGroup14");
            buttonToolEEPROM.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolOptionWrite.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupOption.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolEEPROM,
            buttonToolOptionWrite});
            resources.ApplyResources(ribbonGroupDataBackup, "ribbonGroup15");
            buttonToolBackup.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolAutoStartUpResult.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupDataBackup.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolBackup,
            buttonToolAutoStartUpResult});
            resources.ApplyResources(ribbonGroupRefrigerant, "ribbonGroup16");
            buttonToolRefrigerantDetect.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupRefrigerant.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolRefrigerantDetect});
            resources.ApplyResources(ribbonGroup1, "ribbonGroup17");
            buttonToolHWTest.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolHWTest});
            ribbonTabAddon.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroupAdress,
            ribbonGroupUpdate,
            ribbonGroupOption,
            ribbonGroupDataBackup,
            ribbonGroupRefrigerant,
            ribbonGroup1});
            resources.ApplyResources(ribbonTabHelp, "ribbonTab5");
            resources.ApplyResources(ribbonGroupContents, "ribbonGroup18");
            buttonToolErrorCode.InstanceProps.MinimumSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolValidBoundary.InstanceProps.MinimumSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolManual.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroupContents.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolErrorCode,
            buttonToolValidBoundary,
            buttonToolManual});
            resources.ApplyResources(ribbonGroup11, "ribbonGroup19");
            buttonToolAboutDeepVeiw.InstanceProps.MinimumSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonToolAboutDeepVeiw.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;
            ribbonGroup11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolAboutDeepVeiw});
            ribbonTabHelp.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroupContents,
            ribbonGroup11});
            this._uiRibbonManager.Ribbon.NonInheritedRibbonTabs.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonTab[] {
            ribbonTabHome,
            ribbonTabTrend,
            ribbonTabReplay,
            ribbonTabAddon,
            ribbonTabHelp});
            this._uiRibbonManager.Ribbon.QuickAccessToolbar.Visible = false;
            appearance2.BackColor = System.Drawing.Color.FromArgb(0, 192, 192);
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this._uiRibbonManager.Ribbon.TabSettings.ActiveTabItemAppearance = appearance2;
            this._uiRibbonManager.Ribbon.Visible = true;
            this._uiRibbonManager.ShowFullMenusDelay = 500;
            this._uiRibbonManager.ShowQuickCustomizeButton = false;
            this._uiRibbonManager.ShowToolTips = false;
            this._uiRibbonManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            this._uiRibbonManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this._uiRibbonManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
            this._uiRibbonManager.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.NonClientArea;
            this._uiRibbonManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this._uiRibbonManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            this._uiRibbonManager.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this._uiRibbonManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.True;
            popupMenuTool1.Settings.Tag = ((byte)(0));
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool6.SharedPropsInternal");
            popupMenuTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            buttonTool5});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool8.SharedPropsInternal");
            popupMenuTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            popupMenuTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            buttonTool6.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            buttonTool6.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            buttonTool7.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            buttonTool7.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            buttonTool8.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            buttonTool8.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(taskPaneToolSimulation.SharedPropsInternal, "taskPaneTool2.SharedPropsInternal");
            taskPaneToolSimulation.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool10.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            buttonTool11.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            buttonTool12.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool13.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool13.ForceApplyResources = "SharedPropsInternal";
            popupMenuToolItemOpenProjectMenu.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
            resources.ApplyResources(popupMenuToolItemOpenProjectMenu.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuToolItemOpenProjectMenu.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            popupMenuToolItemOpenProjectMenu.SharedPropsInternal.Tag = 32;
            popupMenuToolItemOpenProjectMenu.SharedPropsInternal.Visible = false;
            popupMenuToolItemOpenProjectMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolItemOpenRecordFileMenu.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            buttonToolItemOpenRecordFileMenu.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonToolItemOpenRecordFileMenu.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            buttonToolItemOpenRecordFileMenu.ForceApplyResources = "SharedPropsInternal";
            popupMenuToolItemSelPortMenu.InstanceProps.Tag = 48;
            popupMenuToolItemSelPortMenu.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuToolItemSelPortMenu.Settings.UseLargeImages = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(popupMenuToolItemSelPortMenu.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
            popupMenuToolItemSelPortMenu.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuToolItemSelPortMenu.SharedPropsInternal.Tag = 48;
            listToolPortName.InstanceProps.IsFirstInGroup = false;
            popupMenuToolItemSelPortMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            listToolPortName});
            popupMenuToolItemSelPortMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolCloseMenu.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonToolCloseMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(labelToolRecentlyUsedMenu.SharedPropsInternal, "labelTool2.SharedPropsInternal");
            labelToolRecentlyUsedMenu.SharedPropsInternal.Tag = 0;
            labelToolRecentlyUsedMenu.ForceApplyResources = "SharedPropsInternal";
            controlContainerToolTrackBarMenu.CanSetWidth = true;
            controlContainerToolTrackBarMenu.ControlName = "_uiReplayPlayer";
            resources.ApplyResources(controlContainerToolTrackBarMenu.SharedPropsInternal, "controlContainerTool2.SharedPropsInternal");
            controlContainerToolTrackBarMenu.SharedPropsInternal.MinWidth = 300;
            controlContainerToolTrackBarMenu.SharedPropsInternal.ShowInCustomizer = false;
            controlContainerToolTrackBarMenu.SharedPropsInternal.Width = 683;
            controlContainerToolTrackBarMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolReplayerSpeedUpMenu.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            buttonToolReplayerSpeedUpMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolReplayerSpeedDownMenu.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonToolReplayerSpeedDownMenu.ForceApplyResources = "SharedPropsInternal";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            buttonToolTrendAddValueMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance3;
            resources.ApplyResources(buttonToolTrendAddValueMenu.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            buttonToolTrendAddValueMenu.SharedPropsInternal.Tag = 9;
            buttonToolTrendAddValueMenu.ForceApplyResources = "SharedPropsInternal";
            popupGalleryToolTrendSelectMenu.ItemPadding.Left = 5;
            popupGalleryToolTrendSelectMenu.ItemPadding.Right = 2;
            popupGalleryToolTrendSelectMenu.ItemPadding.Top = 1;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            popupGalleryToolTrendSelectMenu.ItemSettings.Appearance = appearance4;
            popupGalleryToolTrendSelectMenu.ItemSettings.ImageAreaSize = new System.Drawing.Size(30, 5);
            popupGalleryToolTrendSelectMenu.ItemStyle = Infragistics.Win.UltraWinToolbars.ItemStyle.ImageAndText;
            popupGalleryToolTrendSelectMenu.PreferredDropDownColumns = 2;
            resources.ApplyResources(popupGalleryToolTrendSelectMenu.SharedPropsInternal, "popupGalleryTool2.SharedPropsInternal");
            popupGalleryToolTrendSelectMenu.SharedPropsInternal.Tag = 9;
            popupGalleryToolTrendSelectMenu.ShowItemText = Infragistics.Win.UltraWinToolbars.ShowGalleryItemText.Yes;
            popupGalleryToolTrendSelectMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(labelToolGraph.SharedPropsInternal, "labelTool8.SharedPropsInternal");
            labelToolGraph.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(listToolPortNameMenu.SharedPropsInternal, "listTool2.SharedPropsInternal");
            listToolPortNameMenu.ForceApplyResources = "SharedPropsInternal";
            listToolRecentlyUsedListMenu.DisplayCheckmark = false;
            listToolRecentlyUsedListMenu.MaxItemsToDisplay = 10;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Left;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            listToolRecentlyUsedListMenu.SharedPropsInternal.AppearancesLarge.AppearanceOnMenu = appearance5;
            resources.ApplyResources(listToolRecentlyUsedListMenu.SharedPropsInternal, "listTool4.SharedPropsInternal");
            listToolRecentlyUsedListMenu.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            listToolRecentlyUsedListMenu.SharedPropsInternal.Tag = 32;
            listToolRecentlyUsedListMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(labelToolReplayPlayerLabel.SharedPropsInternal, "labelTool4.SharedPropsInternal");
            labelToolReplayPlayerLabel.ForceApplyResources = "SharedPropsInternal";
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            stateButtonToolAutoZoomMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance6;
            resources.ApplyResources(stateButtonToolAutoZoomMenu.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            stateButtonToolAutoZoomMenu.SharedPropsInternal.Tag = 9;
            stateButtonToolAutoZoomMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(textBoxToolZoomMinMenu.SharedPropsInternal, "textBoxTool2.SharedPropsInternal");
            textBoxToolZoomMinMenu.SharedPropsInternal.Tag = 9;
            textBoxToolZoomMinMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(textBoxToolZoomMaxMenu.SharedPropsInternal, "textBoxTool3.SharedPropsInternal");
            textBoxToolZoomMaxMenu.SharedPropsInternal.Tag = 9;
            textBoxToolZoomMaxMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolGraphApplyMenu.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            buttonToolGraphApplyMenu.SharedPropsInternal.Enabled = false;
            buttonToolGraphApplyMenu.SharedPropsInternal.Tag = 9;
            buttonToolGraphApplyMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolCumulateMenu.SharedPropsInternal, "buttonTool27.SharedPropsInternal");
            buttonToolCumulateMenu.SharedPropsInternal.Tag = 9;
            buttonToolCumulateMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(comboToolzoomStepMenu.SharedPropsInternal, "comboBoxTool2.SharedPropsInternal");
            comboToolzoomStepMenu.SharedPropsInternal.Tag = 9;
            valueListItemMin1.DataValue = 30;
            valueListItemMin2.DataValue = 60;
            valueListItemMin3.DataValue = 120;
            valueListItemMin5.DataValue = 300;
            valueListItemMin10.DataValue = 600;
            valueListItemMin30.DataValue = 1800;
            valueListItemMin60.DataValue = 3600;
            valueListzoomStep.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemMin1,
            valueListItemMin2,
            valueListItemMin3,
            valueListItemMin5,
            valueListItemMin10,
            valueListItemMin30,
            valueListItemMin60});
            comboToolzoomStepMenu.ValueList = valueListzoomStep;
            comboToolzoomStepMenu.ForceApplyResources = "SharedPropsInternal";
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            buttonToolSelectMode.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            resources.ApplyResources(buttonToolSelectMode.SharedPropsInternal, "buttonTool28.SharedPropsInternal");
            buttonToolSelectMode.SharedPropsInternal.Tag = 15;
            buttonToolSelectMode.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(stateButtonToolShowController.SharedPropsInternal, "stateButtonTool3.SharedPropsInternal");
            stateButtonToolShowController.ForceApplyResources = "SharedPropsInternal";
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            buttonToolGridExport.SharedPropsInternal.AppearancesLarge.Appearance = appearance8;
            resources.ApplyResources(buttonToolGridExport.SharedPropsInternal, "buttonTool30.SharedPropsInternal");
            buttonToolGridExport.SharedPropsInternal.Tag = 9;
            buttonToolGridExport.ForceApplyResources = "SharedPropsInternal";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            buttonTool19.SharedPropsInternal.AppearancesLarge.Appearance = appearance9;
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool32.SharedPropsInternal");
            buttonTool19.SharedPropsInternal.Tag = 9;
            buttonTool19.ForceApplyResources = "SharedPropsInternal";
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            buttonToolTrendDeleteMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance10;
            resources.ApplyResources(buttonToolTrendDeleteMenu.SharedPropsInternal, "buttonTool34.SharedPropsInternal");
            buttonToolTrendDeleteMenu.SharedPropsInternal.Tag = 9;
            buttonToolTrendDeleteMenu.ForceApplyResources = "SharedPropsInternal";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance11, "appearance11");
            appearance11.ForceApplyResources = "FontData|";
            buttonToolAdressMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance11;
            resources.ApplyResources(buttonToolAdressMenu.SharedPropsInternal, "buttonTool36.SharedPropsInternal");
            buttonToolAdressMenu.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonToolAdressMenu.SharedPropsInternal.Tag = 29;
            buttonToolAdressMenu.ForceApplyResources = "SharedPropsInternal";
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            buttonToolControllerMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance12;
            resources.ApplyResources(buttonToolControllerMenu.SharedPropsInternal, "buttonTool38.SharedPropsInternal");
            buttonToolControllerMenu.SharedPropsInternal.Tag = 29;
            buttonToolControllerMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolContoller.SharedPropsInternal, "buttonTool42.SharedPropsInternal");
            buttonToolContoller.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonToolContoller.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(comboBoxToolExportTimeInterval.SharedPropsInternal, "comboBoxTool4.SharedPropsInternal");
            comboBoxToolExportTimeInterval.SharedPropsInternal.Tag = 15;
            valueListItemInterval1.DataValue = 0;
            valueListItemInterval2.DataValue = 2;
            valueListItemInterval3.DataValue = 5;
            valueListItemInterval4.DataValue = 10;
            valueListItemInterval5.DataValue = 30;
            valueListItemInterval6.DataValue = 60;
            valueListItemInterval7.DataValue = 180;
            valueListItemInterval8.DataValue = 300;
            valueListzoomStep1.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemInterval1,
            valueListItemInterval2,
            valueListItemInterval3,
            valueListItemInterval4,
            valueListItemInterval5,
            valueListItemInterval6,
            valueListItemInterval7,
            valueListItemInterval8});
            comboBoxToolExportTimeInterval.ValueList = valueListzoomStep1;
            comboBoxToolExportTimeInterval.ForceApplyResources = "SharedPropsInternal";
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            buttonToolAbout.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            resources.ApplyResources(buttonToolAbout.SharedPropsInternal, "buttonTool44.SharedPropsInternal");
            buttonToolAbout.SharedPropsInternal.Tag = 0;
            buttonToolAbout.ForceApplyResources = "SharedPropsInternal";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            buttonToolDetail.SharedPropsInternal.AppearancesLarge.Appearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            buttonToolDetail.SharedPropsInternal.AppearancesSmall.PressedAppearanceOnRibbonGroup = appearance15;
            resources.ApplyResources(buttonToolDetail.SharedPropsInternal, "buttonTool46.SharedPropsInternal");
            buttonToolDetail.SharedPropsInternal.Tag = 29;
            buttonToolDetail.ForceApplyResources = "SharedPropsInternal";
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            buttonToolErrorCodeMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance16;
            resources.ApplyResources(buttonToolErrorCodeMenu.SharedPropsInternal, "buttonTool52.SharedPropsInternal");
            buttonToolErrorCodeMenu.SharedPropsInternal.Tag = 0;
            buttonToolErrorCodeMenu.ForceApplyResources = "SharedPropsInternal";
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            buttonToolValidMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            resources.ApplyResources(buttonToolValidMenu.SharedPropsInternal, "buttonTool54.SharedPropsInternal");
            buttonToolValidMenu.SharedPropsInternal.Tag = 0;
            buttonToolValidMenu.SharedPropsInternal.Visible = false;
            buttonToolValidMenu.ForceApplyResources = "SharedPropsInternal";
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            buttonToolOpenDir.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
            resources.ApplyResources(buttonToolOpenDir.SharedPropsInternal, "buttonTool40.SharedPropsInternal");
            buttonToolOpenDir.ForceApplyResources = "SharedPropsInternal";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            buttonToolHomeConnectMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance19;
            resources.ApplyResources(buttonToolHomeConnectMenu.SharedPropsInternal, "buttonTool33.SharedPropsInternal");
            buttonToolHomeConnectMenu.ForceApplyResources = "SharedPropsInternal";
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            buttonToolDefaultDisplayMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance20;
            resources.ApplyResources(buttonToolDefaultDisplayMenu.SharedPropsInternal, "buttonTool56.SharedPropsInternal");
            buttonToolDefaultDisplayMenu.ForceApplyResources = "SharedPropsInternal";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            buttonToolBackupMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance21;
            resources.ApplyResources(buttonToolBackupMenu.SharedPropsInternal, "buttonTool58.SharedPropsInternal");
            buttonToolBackupMenu.SharedPropsInternal.Tag = 29;
            buttonToolBackupMenu.ForceApplyResources = "SharedPropsInternal";
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance22, "appearance22");
            appearance22.ForceApplyResources = "FontData|";
            buttonToolRefrigerantDetectMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance22;
            resources.ApplyResources(buttonToolRefrigerantDetectMenu.SharedPropsInternal, "buttonTool60.SharedPropsInternal");
            buttonToolRefrigerantDetectMenu.SharedPropsInternal.Tag = 29;
            buttonToolRefrigerantDetectMenu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolOption.SharedPropsInternal, "buttonTool64.SharedPropsInternal");
            buttonToolOption.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonToolOption.ForceApplyResources = "SharedPropsInternal";
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            buttonToolOptionWriteMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance23;
            resources.ApplyResources(buttonToolOptionWriteMenu.SharedPropsInternal, "buttonTool66.SharedPropsInternal");
            buttonToolOptionWriteMenu.SharedPropsInternal.Tag = 29;
            buttonToolOptionWriteMenu.ForceApplyResources = "SharedPropsInternal";
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            buttonToolLabelManagement.SharedPropsInternal.AppearancesLarge.Appearance = appearance24;
            resources.ApplyResources(buttonToolLabelManagement.SharedPropsInternal, "buttonTool68.SharedPropsInternal");
            buttonToolLabelManagement.SharedPropsInternal.Tag = 15;
            buttonToolLabelManagement.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonToolBlankMenu1.SharedPropsInternal, "buttonTool70.SharedPropsInternal");
            buttonToolBlankMenu1.SharedPropsInternal.Enabled = false;
            buttonToolBlankMenu1.ForceApplyResources = "SharedPropsInternal";
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            buttonToolOptionWriterMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance25;
            resources.ApplyResources(buttonToolOptionWriterMenu.SharedPropsInternal, "buttonTool75.SharedPropsInternal");
            buttonToolOptionWriterMenu.SharedPropsInternal.Tag = 29;
            buttonToolOptionWriterMenu.ForceApplyResources = "SharedPropsInternal";
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            buttonToolReportMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance26;
            resources.ApplyResources(buttonToolReportMenu.SharedPropsInternal, "buttonTool77.SharedPropsInternal");
            buttonToolReportMenu.SharedPropsInternal.Tag = 29;
            buttonToolReportMenu.ForceApplyResources = "SharedPropsInternal";
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            buttonToolStartAutoUp.SharedPropsInternal.AppearancesLarge.Appearance = appearance27;
            resources.ApplyResources(buttonToolStartAutoUp.SharedPropsInternal, "buttonTool79.SharedPropsInternal");
            buttonToolStartAutoUp.SharedPropsInternal.Tag = 29;
            buttonToolStartAutoUp.ForceApplyResources = "SharedPropsInternal";
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            buttonTool53.SharedPropsInternal.AppearancesLarge.Appearance = appearance28;
            resources.ApplyResources(buttonTool53.SharedPropsInternal, "buttonTool81.SharedPropsInternal");
            buttonTool53.ForceApplyResources = "SharedPropsInternal";
            appearance29.Image = ((object)(global::TalbeNia.View.Properties.Resources.AutoZoom));
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            buttonToolMenuAutoZoom.SharedPropsInternal.AppearancesLarge.Appearance = appearance29;
            resources.ApplyResources(buttonToolMenuAutoZoom.SharedPropsInternal, "buttonTool31.SharedPropsInternal");
            buttonToolMenuAutoZoom.SharedPropsInternal.Tag = 29;
            buttonToolMenuAutoZoom.SharedPropsInternal.Visible = false;
            buttonToolMenuAutoZoom.ForceApplyResources = "SharedPropsInternal";
            appearance30.Image = ((object)(global::TalbeNia.View.Properties.Resources.Tracking));
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            buttonDeviceUpdate.SharedPropsInternal.AppearancesLarge.Appearance = appearance30;
            resources.ApplyResources(buttonDeviceUpdate.SharedPropsInternal, "buttonTool39.SharedPropsInternal");
            buttonDeviceUpdate.ForceApplyResources = "SharedPropsInternal";
            appearance31.Image = ((object)(global::TalbeNia.View.Properties.Resources.Uart));
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            buttonDeviceUpdateMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance31;
            resources.ApplyResources(buttonDeviceUpdateMenu.SharedPropsInternal, "buttonTool48.SharedPropsInternal");
            buttonDeviceUpdateMenu.SharedPropsInternal.Tag = 48;
            buttonDeviceUpdateMenu.ForceApplyResources = "SharedPropsInternal";
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            buttonToolNewTrend.SharedPropsInternal.AppearancesLarge.Appearance = appearance32;
            resources.ApplyResources(buttonToolNewTrend.SharedPropsInternal, "buttonTool61.SharedPropsInternal");
            buttonToolNewTrend.SharedPropsInternal.Tag = 15;
            buttonToolNewTrend.ForceApplyResources = "SharedPropsInternal";
            appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            resources.ApplyResources(appearance42, "appearance42");
            appearance42.ForceApplyResources = "FontData|";
            buttonToolController2Menu.SharedPropsInternal.AppearancesLarge.Appearance = appearance42;
            resources.ApplyResources(buttonToolController2Menu.SharedPropsInternal, "buttonTool67.SharedPropsInternal");
            buttonToolController2Menu.SharedPropsInternal.Tag = 29;
            buttonToolController2Menu.Tag = 29;
            buttonToolController2Menu.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(comboToolControlUnit.SharedPropsInternal, "comboBoxTool5.SharedPropsInternal");
            valueListControlUnit.SortStyle = Infragistics.Win.ValueListSortStyle.AscendingByValue;
            comboToolControlUnit.ValueList = valueListControlUnit;
            comboToolControlUnit.ForceApplyResources = "SharedPropsInternal";
            appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
            resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
            resources.ApplyResources(appearance44, "appearance44");
            appearance44.ForceApplyResources = "FontData|";
            buttonToolController3Menu.SharedPropsInternal.AppearancesLarge.Appearance = appearance44;
            resources.ApplyResources(buttonToolController3Menu.SharedPropsInternal, "buttonTool37.SharedPropsInternal");
            buttonToolController3Menu.SharedPropsInternal.Tag = 29;
            buttonToolController3Menu.ForceApplyResources = "SharedPropsInternal";
            appearance46.Image = ((object)(global::TalbeNia.View.Properties.Resources.RawdataViewer));
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            resources.ApplyResources(appearance46, "appearance46");
            appearance46.ForceApplyResources = "FontData|";
            buttonToolRawdataViewerMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance46;
            resources.ApplyResources(buttonToolRawdataViewerMenu.SharedPropsInternal, "buttonTool35.SharedPropsInternal");
            buttonToolRawdataViewerMenu.SharedPropsInternal.Tag = 29;
            buttonToolRawdataViewerMenu.ForceApplyResources = "SharedPropsInternal";
            appearance47.Image = ((object)(resources.GetObject("appearance47.Image")));
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            resources.ApplyResources(appearance47, "appearance47");
            appearance47.ForceApplyResources = "FontData|";
            buttonToolTenantAddrMenu.SharedPropsInternal.AppearancesLarge.Appearance = appearance47;
            appearance45.Image = ((object)(global::TalbeNia.View.Properties.Resources.Setting));
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            resources.ApplyResources(appearance45, "appearance45");
            appearance45.ForceApplyResources = "FontData|";
            buttonToolTenantAddrMenu.SharedPropsInternal.AppearancesSmall.Appearance = appearance45;
            resources.ApplyResources(buttonToolTenantAddrMenu.SharedPropsInternal, "buttonTool47.SharedPropsInternal");
            buttonToolTenantAddrMenu.SharedPropsInternal.Tag = 29;
            buttonToolTenantAddrMenu.ForceApplyResources = "SharedPropsInternal";
            appearance50.Image = ((object)(global::TalbeNia.View.Properties.Resources.RunTestResult));
            resources.ApplyResources(appearance50.FontData, "appearance50.FontData");
            resources.ApplyResources(appearance50, "appearance50");
            appearance50.ForceApplyResources = "FontData|";
            buttonToolHWTestMenu.SharedPropsInternal.AppearancesSmall.Appearance = appearance50;
            resources.ApplyResources(buttonToolHWTestMenu.SharedPropsInternal, "buttonTool59.SharedPropsInternal");
            buttonToolHWTestMenu.SharedPropsInternal.Tag = 48;
            buttonToolHWTestMenu.ForceApplyResources = "SharedPropsInternal";
            appearance49.Image = ((object)(global::TalbeNia.View.Properties.Resources.Controller));
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            resources.ApplyResources(appearance49, "appearance49");
            appearance49.ForceApplyResources = "FontData|";
            buttonToolController1Menu.SharedPropsInternal.AppearancesSmall.Appearance = appearance49;
            resources.ApplyResources(buttonToolController1Menu.SharedPropsInternal, "buttonTool65.SharedPropsInternal");
            buttonToolController1Menu.SharedPropsInternal.Tag = 29;
            buttonToolController1Menu.ForceApplyResources = "SharedPropsInternal";
            this._uiRibbonManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            taskPaneToolSimulation,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            popupMenuToolItemOpenProjectMenu,
            buttonToolItemOpenRecordFileMenu,
            popupMenuToolItemSelPortMenu,
            buttonToolCloseMenu,
            labelToolRecentlyUsedMenu,
            controlContainerToolTrackBarMenu,
            buttonToolReplayerSpeedUpMenu,
            buttonToolReplayerSpeedDownMenu,
            buttonToolTrendAddValueMenu,
            popupGalleryToolTrendSelectMenu,
            labelToolTrendCaption,
            labelToolGraph,
            listToolPortNameMenu,
            listToolRecentlyUsedListMenu,
            labelToolReplayPlayerLabel,
            stateButtonToolAutoZoomMenu,
            textBoxToolZoomMinMenu,
            textBoxToolZoomMaxMenu,
            buttonToolGraphApplyMenu,
            buttonToolCumulateMenu,
            comboToolzoomStepMenu,
            buttonToolSelectMode,
            stateButtonToolShowController,
            buttonToolGridExport,
            buttonTool19,
            buttonToolTrendDeleteMenu,
            buttonToolAdressMenu,
            buttonToolControllerMenu,
            buttonToolContoller,
            comboBoxToolExportTimeInterval,
            buttonToolAbout,
            buttonToolDetail,
            buttonToolErrorCodeMenu,
            buttonToolValidMenu,
            buttonToolOpenDir,
            buttonToolHomeConnectMenu,
            buttonToolDefaultDisplayMenu,
            buttonToolBackupMenu,
            buttonToolRefrigerantDetectMenu,
            buttonToolOption,
            buttonToolOptionWriteMenu,
            buttonToolLabelManagement,
            buttonToolBlankMenu1,
            buttonToolOptionWriterMenu,
            buttonToolReportMenu,
            buttonToolStartAutoUp,
            buttonTool53,
            buttonToolMenuAutoZoom,
            buttonDeviceUpdate,
            buttonDeviceUpdateMenu,
            buttonToolNewTrend,
            buttonToolController2Menu,
            comboToolControlUnit,
            buttonToolController3Menu,
            buttonToolRawdataViewerMenu,
            buttonToolTenantAddrMenu,
            buttonToolHWTestMenu,
            buttonToolController1Menu});
            this._uiRibbonManager.UseLargeImagesOnMenu = true;
            appearance48.StyleResourceName = "29";
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            resources.ApplyResources(appearance48, "appearance48");
            appearance48.ForceApplyResources = "FontData|";
            this._uiRibbonManager.VerticalToolbarGrabHandleAppearance = appearance48;
            this._uiRibbonManager.BeforeApplicationMenuDropDown += new System.ComponentModel.CancelEventHandler(this._uiRibbonManager_BeforeApplicationMenuDropDown);
            // 
            // MainFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GrayText;
            this.Controls.Add(this._MainViewAutoHideControl);
            this.Controls.Add(this._uiReplayPlayer);
            this.Controls.Add(this._MainViewUnpinnedTabAreaTop);
            this.Controls.Add(this._MainViewUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainViewUnpinnedTabAreaLeft);
            this.Controls.Add(this._MainViewUnpinnedTabAreaRight);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._statusBar);
            this.Controls.Add(this._MainView_Toolbars_Dock_Area_Top);
            this.Name = "MainFrame";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainView_FormClosed);
            this.Load += new System.EventHandler(this.MainView_Load);
            ((System.ComponentModel.ISupportInitialize)(this._ultraDockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._statusBar)).EndInit();
            this._statusBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._uiRibbonManager)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		public Infragistics.Win.UltraWinDock.UltraDockManager _ultraDockManager;
		public Infragistics.Win.UltraWinDock.AutoHideControl _MainViewAutoHideControl;
		public Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaTop;
		public Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaBottom;
		public Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaLeft;
		public Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainViewUnpinnedTabAreaRight;
		public Infragistics.Win.UltraWinEditors.UltraPictureBox pictureBox_ReceivePacket;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar _statusBar;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Left;
		public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _uiRibbonManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainView_Toolbars_Dock_Area_Top;
		private System.Windows.Forms.Timer FlickerTimer = new System.Windows.Forms.Timer();
	}
}

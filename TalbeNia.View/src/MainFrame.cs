/*
 * Builds and runs the main application window. The constructor starts a splash screen on its own
 * thread, creates the designer layout, disposes any designer-created dock panes, fixes the window
 * size and then localizes every ribbon caption. Callers then add dock panes through AddPanel,
 * which groups them by docked location. Panes added while communication is active and whose
 * caption contains "EHS" are tracked so RemoveDynamicPanel can remove them together through
 * RemovePanel. Status-bar panels are addressed by position to show the version, network layer, COM
 * port and a coloured communication icon. The title is rebuilt from a localized base string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.View.Properties;

namespace TalbeNia.View
{
	/// <summary>
	/// Main Frame
	/// </summary>
	public partial class MainFrame : Form
	{
		/// <summary>
		/// Localized base title, set once in the constructor; ResetMainTitle and DisplayMainTitle
		/// both build Text from it, so it is null until the constructor reaches that step.
		/// </summary>
		private string _originalTitle;
		private SplashScreenForm splash = new SplashScreenForm();
		/// <summary>
		/// Holds only panes that AddPanel registered while connected and whose caption contains
		/// "EHS"; RemoveDynamicPanel empties it.
		/// </summary>
		private List<DockableControlPane> LstofDynamicTabs = new List<DockableControlPane>();
		/// <summary>
		/// Assigned in InitializeComponent and hosted on the Replay ribbon by two
		/// ControlContainerTools whose ControlName is "_uiReplayPlayer", so that string must keep
		/// matching the control's Name.
		/// </summary>
		private RecordPlayer _uiReplayPlayer;
		/// <summary>
		/// Popup MessageBox
		/// </summary>
		/// <param name="message"></param>
		public static void PopupMessageBox(string message)
		{			
			// The caption is the fixed English word "Warning", not a localized text; the call
			// blocks until the user presses OK.
			MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

	
		/// <summary>
		/// Confirm Event Handler
		/// </summary>
        public event EventHandler ConfirmEvent;
		/// <summary>
		/// Raised by _uiRibbonManager_BeforeApplicationMenuDropDown with null EventArgs, so
		/// handlers must not read the args.
		/// </summary>
		public event EventHandler ApplicationMenuDropping;
		/// <summary>
		/// Initialize
		/// </summary>
		public MainFrame()
		{
			// The form stays hidden while it is built; MainView_Load shows it again and closes the
			// splash.
			this.Hide();

            // The splash runs on a separate thread so it can keep painting while
            // InitializeComponent and Initialize occupy this thread. As a background thread it
            // will not keep the process alive on its own.
            System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ThreadStart(SplashScreen.ShowSplashScreen));
            thr.IsBackground = true;
            thr.Start();
			// Must come before Initialize, which uses _ultraDockManager, _statusBar and the ribbon
			// tools created here.
			InitializeComponent();
			this.Icon = TalbeNia.View.Properties.Resources.TalbeNia;
			Initialize();

			// Read after Initialize, then ResetMainTitle copies it into Text.
			_originalTitle = LocalText.GetInstance().GetAppText("MainFrame_MainTitleDescription");

			ResetMainTitle();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		public void Initialize()
		{
			// Remove tab controls
			int count = this._ultraDockManager.ControlPanes.Count;
			// Walks from the last pane to the first. With zero panes the body never runs. Only
			// each pane's Control is disposed here.
			for (int i = count - 1; i >= 0; i--)
			{
				DockableControlPane dockableControlPane = this._ultraDockManager.ControlPanes[i];
				dockableControlPane.Control.Dispose();
			}


			// Set window size
			int pixelWidth = 993;
			// Fixed 993 x 790 pixel size, applied before the form is first shown.
			int pixelHeight = 790;

			this.Width = pixelWidth;
			this.Height = pixelHeight;

			// Takes effect because the form is shown for the first time in MainView_Load, after
			// this setting.
			this.StartPosition = FormStartPosition.CenterScreen;

            // Panels are addressed by index, so index 6 is the seventh panel added in
            // InitializeComponent. Reordering the designer's panel list would move this tooltip
            // and disabled state to a different panel.
            _statusBar.Panels[6].ToolTipText = LocalText.GetInstance().GetAppText("MainFrame_StatusPanel_CommandDisableToolTip");
            _statusBar.Panels[6].Enabled = false;
		
			// Runs last, when all tools and groups it looks up by key already exist.
			this.ApplyLanguageResource();
		}
		/// <summary>
		/// dynamic tab removed
		/// </summary>
		public void RemoveDynamicPanel()
		{
            // RemovePanel does not touch this list, so iterating it while removing panes is fine.
            // The list is cleared only after every pane has been removed.
            foreach (DockableControlPane dockablePane in this.LstofDynamicTabs)
            {
                this.RemovePanel(dockablePane);                
            }
            this.LstofDynamicTabs.Clear();
		}
		/// <summary>
		/// tab add
		/// </summary>
		/// <param name="dockableControlPane"></param>
		/// <param name="dock"></param>
        public void AddPanel(DockableControlPane dockableControlPane, DockedLocation dock)
        {
            // Existed
            DockAreaPane dockAreaPane = null;
            // Reuses the first existing dock area at the requested location, so all panes docked
            // at one location share one tab group.
            foreach (DockAreaPane d in this._ultraDockManager.DockAreas)
            {
                if (d.DockedLocation == dock)
                {
                    dockAreaPane = d;
                    break;
                }
            }

            if (dockAreaPane == null)
            {
                // A new area is created only when none exists at that location. It is a tab group
                // with an initial size of 400 x 300.
                dockAreaPane = new DockAreaPane(dock);
                dockAreaPane.ChildPaneStyle = ChildPaneStyle.TabGroup;
                dockAreaPane.Size = new Size(400, 300);
                this._ultraDockManager.DockAreas.Add(dockAreaPane);
            }

            dockAreaPane.Panes.Add(dockableControlPane);

            // Only the Connected, Receiving and Resend statuses qualify for tracking; panes added
            // in any other state must be removed individually. ServiceManager.CommunicationService
            // must already be set when this runs.
            if (ServiceManager.CommunicationService.Status == CommunicationStatus.Connected
                || ServiceManager.CommunicationService.Status == CommunicationStatus.Receiving
                || ServiceManager.CommunicationService.Status == CommunicationStatus.Resend)
            {
                // The caption check is case-sensitive; the pane has just been placed in its area.
                if (dockableControlPane.Text.Contains("EHS") == true && dockableControlPane.DockAreaPane != null)
                {
                    // Tracked so that RemoveDynamicPanel can later remove it together with the
                    // other tracked panes.
                    this.LstofDynamicTabs.Add(dockableControlPane);
                }
            }

            // The pane ends up both in its dock area and in ControlPanes; RemovePanel undoes both.
            this._ultraDockManager.ControlPanes.Add(dockableControlPane);
        }

        private void MainView_Load(object sender, EventArgs e)
        {
            this.FlickerTimer.Start();

            // Shows the form the constructor hid, closes the splash, then activates the main
            // window so it takes focus from the splash.
            this.Show();
            SplashScreen.CloseSplashScreen();
            this.Activate();
        }

		/// <summary>
		/// Apply Language Resource on controls
		/// </summary>
		private void ApplyLanguageResource()
		{
			// Application Menu
            this._uiRibbonManager.Tools["Open Project"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MainMenu_SelectModel");
            // Tools are looked up by the key strings given to them in InitializeComponent. Setting
            // SharedProps.Caption changes every instance of the tool at once, for example both the
            // application-menu copy and the ribbon copy.
            this._uiRibbonManager.Tools["Open Record File"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MainMenu_OpenRecordFile");
            this._uiRibbonManager.Tools["Select Port"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_SerialPort");
            this._uiRibbonManager.Tools["Close"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MainMenu_Exit");
   
            // Connected sets "Disconnect" and Disconnected sets "Connect". A missing service also
            // gives "Connect". Any other status, such as Receiving or Resend, leaves both captions
            // as they were.
            if (ServiceManager.CommunicationService != null)
            {
                if (ServiceManager.CommunicationService.Status == CommunicationStatus.Connected)
                {
                    this._uiRibbonManager.Tools["Connect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_Disconnect");
                    this._uiRibbonManager.Tools["MenuHome_SerialPort_Connect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_Disconnect");
                }
                else if (ServiceManager.CommunicationService.Status == CommunicationStatus.Disconnected)
                {
                    this._uiRibbonManager.Tools["Connect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_Connect");
                    this._uiRibbonManager.Tools["MenuHome_SerialPort_Connect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_Connect");
                }
            }
            else 
            {
                this._uiRibbonManager.Tools["Connect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_Connect");
                this._uiRibbonManager.Tools["MenuHome_SerialPort_Connect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("Idiom_Connect");
            }


            this._uiRibbonManager.Tools["Options"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MainMenu_Option");
			this._uiRibbonManager.Tools["Recently Used"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MainMenu_RecentlyUsed");

			// Ribbon menu
			// Home menu
            this._uiRibbonManager.Ribbon.Tabs["Home"].Caption = LocalText.GetInstance().GetAppText("MenuHome_Title");
            // Tabs and groups are looked up by their designer keys; for example, the group keyed
            // "Site Info" gets the file-record title text.
            this._uiRibbonManager.Ribbon.Tabs["Home"].Groups["Serial Port"].Caption = LocalText.GetInstance().GetAppText("MenuHome_SerialPort_Title");
			// File title
            this._uiRibbonManager.Ribbon.Tabs["Home"].Groups["Site Info"].Caption = LocalText.GetInstance().GetAppText("MenuHome_FileRecord_Title");
            this._uiRibbonManager.Ribbon.Tabs["Home"].Groups["Layout"].Caption = LocalText.GetInstance().GetAppText("MenuHome_Layout_Title");
			this._uiRibbonManager.Tools["DefaultDisplay"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuHome_Layout_Reset");
            this._uiRibbonManager.Ribbon.Tabs["Home"].Groups["Management"].Caption = LocalText.GetInstance().GetAppText("MenuHome_Management_Title");
			this._uiRibbonManager.Tools["Report Wizard"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuHome_Management_Report");
			
			// Backup menu
            this._uiRibbonManager.Tools["Start Backup"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuBackup_Network_Start");
            this._uiRibbonManager.Tools["Abnormal Data Backup"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuBackup_Network_AbnormalBackup");
			this._uiRibbonManager.Tools["Open directory"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuBackup_Directory_Open");

			// Graph menu
            this._uiRibbonManager.Ribbon.Tabs["Trend Graph"].Caption = LocalText.GetInstance().GetAppText("MenuGraph_Title");
            this._uiRibbonManager.Ribbon.Tabs["Trend Graph"].Groups["View"].Caption = LocalText.GetInstance().GetAppText("MenuGraph_View_Title");
			this._uiRibbonManager.Tools["New Trend"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_View_Add");
            this._uiRibbonManager.Ribbon.Tabs["Trend Graph"].Groups["Graph"].Caption = LocalText.GetInstance().GetAppText("MenuGraph_Graph_Title");
			this._uiRibbonManager.Tools["Add Value"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_Graph_Add");
			this._uiRibbonManager.Tools["TrendDeleteItem"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_Graph_Delete"); 
            
            this._uiRibbonManager.Ribbon.Tabs["Trend Graph"].Groups["Y-Axis"].Caption = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_Title");
            this._uiRibbonManager.Tools["AutoZoom"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_AutoRange");
			this._uiRibbonManager.Tools["ZoomTop"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_Max");
			this._uiRibbonManager.Tools["ZoomBottom"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_Min");
			this._uiRibbonManager.Tools["ApplyBoundary"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_YAxis_Apply");
            this._uiRibbonManager.Ribbon.Tabs["Trend Graph"].Groups["Timeline"].Caption = LocalText.GetInstance().GetAppText("MenuGraph_TimeLine_Title");
			this._uiRibbonManager.Tools["AccumulateTime"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_TimeLine_Cumulate");
			this._uiRibbonManager.Tools["Period"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuGraph_TimeLine_Span");

			// Replay menu
            this._uiRibbonManager.Ribbon.Tabs["Replay"].Caption = LocalText.GetInstance().GetAppText("MenuReplay_Title");
            this._uiRibbonManager.Ribbon.Tabs["Replay"].Groups["Player"].Caption = LocalText.GetInstance().GetAppText("MenuReplay_Player_Title");
			this._uiRibbonManager.Tools["SpeedUp"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuReplay_Player_SpeedUp");
			this._uiRibbonManager.Tools["SpeedDown"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuReplayer_Player_SpeedDown");

			// Add-On menu
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Title");
			this._uiRibbonManager.Tools["RawdataViewer"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AddressChange");
			this._uiRibbonManager.Tools["Controller"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_Controller");
			this._uiRibbonManager.Tools["Refrigerant Detect"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_RefrigerantDetect");  
			this._uiRibbonManager.Tools["EEPROM Writer"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_EEPROMWriter");

            this._uiRibbonManager.Tools["IndoorOptionWriter"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_IndoorOptionWriter");
            this._uiRibbonManager.Tools["Auto Start Up Result"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AutoStartUp");

            this._uiRibbonManager.Tools["Control Unoccupied Room"].SharedProps.Caption = LocalText.GetInstance().GetAppText("EmptyAndEnterRoomControl");     
            this._uiRibbonManager.Tools["K Button Control"].SharedProps.Caption = LocalText.GetInstance().GetAppText("ExternalControlDlg_Title");            
            this._uiRibbonManager.Tools["Setting Tenant Address"].SharedProps.Caption = LocalText.GetInstance().GetAppText("SettingWiFiKit_Title");
            // Visibility of the tenant-address tool is forced on every time captions are applied.
            this._uiRibbonManager.Tools["Setting Tenant Address"].SharedProps.Visible = true;
			// Help menu
            this._uiRibbonManager.Ribbon.Tabs["Help"].Caption = LocalText.GetInstance().GetAppText("MenuHelp_Title");
            this._uiRibbonManager.Ribbon.Tabs["Help"].Groups["Contents"].Caption = LocalText.GetInstance().GetAppText("MenuHelp_Contents_Title");
            this._uiRibbonManager.Tools["Range of valid value"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuHelp_Contents_ValidBoundary");
			this._uiRibbonManager.Tools["Error code"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuHelp_Contents_ErrorCodes");
			this._uiRibbonManager.Tools["Manual"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuHelp_Contents_Manual");
            this._uiRibbonManager.Ribbon.Tabs["Help"].Groups["About"].Caption = LocalText.GetInstance().GetAppText("MenuHelp_About_Title");
			this._uiRibbonManager.Tools["AboutTalbeNia"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuHelp_About_Program");

            // "ribbonGroup2" is the key of the Home group holding the four controller buttons;
            // "controlUnit" is the key of the group holding the Control unit combo.
            this._uiRibbonManager.Ribbon.Tabs["Home"].Groups["ribbonGroup2"].Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_Controller");
            this._uiRibbonManager.Ribbon.Tabs["Home"].Groups["controlUnit"].Caption = LocalText.GetInstance().GetAppText("MainMenu_MsgControlUnit");
			// Panel 0 holds only the localized label; DisplayVersionAtStatusBar writes the actual
			// version into panel 1.
			this._statusBar.Panels[0].Text = LocalText.GetInstance().GetAppText("Idiom_Version");

			this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Address"].Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AddressChange");
			this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Update"].Caption = LocalText.GetInstance().GetAppText("DeviceUpdateFirmware");
			this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["OptionWrite"].Caption = LocalText.GetInstance().GetAppText("MainMenu_MsgOptionWriter");
			this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["DataBackup"].Caption = LocalText.GetInstance().GetAppText("MainMenu_MsgDataBackup");
			this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Refrigerant"].Caption = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_RefrigerantDetect");
			// "HW Test View" is used both as the group key and as the localized-text key.
			this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["HW Test View"].Caption = LocalText.GetInstance().GetAppText("HW Test View");

            // Control Unit using manage
            this._uiRibbonManager.Tools["Control unit"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MainMenu_MsgControlUnit");

            // Hidden unconditionally after its caption is set. showControls and hideControls never
            // touch this group, so it stays hidden.
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["HW Test View"].Visible = false;
		}

        private void MainView_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
		/// <summary>
		/// tab removed
		/// </summary>
		/// <param name="dockableControlPane"></param>
		public void RemovePanel(DockableControlPane dockableControlPane)
		{
			((DockableGroupPane)dockableControlPane.DockAreaPane).Panes.Remove(dockableControlPane);
			// The cast just before this line requires the pane to sit in a DockableGroupPane. A
			// pane that was never docked, or whose area is of another type, fails before reaching
			// this line.
			this._ultraDockManager.ControlPanes.Remove(dockableControlPane);

			// Also detaches the pane from any parent group that still lists it.
			if (dockableControlPane.Parent != null)
			{
				dockableControlPane.Parent.Panes.Remove(dockableControlPane);
			}

			// The hosted control is disposed before the pane is closed, so a removed pane cannot
			// be re-added with its old control.
			dockableControlPane.Control.Dispose();
			dockableControlPane.Close();
		}

		/// <summary>
		/// Layer reset
		/// </summary>
		public void ResetNetworkPositionLayer()
		{
            // Panel 8 is blanked and the Add-On items are shown. This matches the Set Layer state
            // except that no layer text remains.
            this._statusBar.Panels[8].Text = string.Empty;
            showControls();
		}
		/// <summary>
		/// Set network position layer
		/// </summary>
		/// <param name="layer"></param>
		public void SetNetworkPositionLayer(NetworkLayer layer)
		{
            // ControlLayer hides the Add-On items and SetLayer shows them. Any other layer value
            // changes neither the text nor the visibility.
            if (layer == NetworkLayer.ControlLayer)
            {
                this._statusBar.Panels[8].Text = "Control Layer";                
                hideControls();
            }
            else if (layer == NetworkLayer.SetLayer)
            {
                this._statusBar.Panels[8].Text = "Set Layer";                
                showControls();
            }
		}

        /// <summary>
        /// Toggles the Address, Update and OptionWrite groups as a whole, but only the Auto Start
        /// Up Result tool inside DataBackup. Abnormal Data Backup, Refrigerant and the hidden HW
        /// Test View group are left alone.
        /// </summary>
        private void showControls()
        {
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Address"].Visible = true;
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Update"].Visible = true;
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["OptionWrite"].Visible = true;
            this._uiRibbonManager.Tools["Auto Start Up Result"].SharedProps.Visible = true;
        }

        private void hideControls()
        {
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Address"].Visible = false;
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["Update"].Visible = false;
            this._uiRibbonManager.Ribbon.Tabs["Add-On"].Groups["OptionWrite"].Visible = false;
            this._uiRibbonManager.Tools["Auto Start Up Result"].SharedProps.Visible = false;
        }

		/// <summary>
		/// Show Communication Status
		/// </summary>
		/// <param name="color"></param>
		public void ShowStatusCommunication(CommunicationStatusColor color)
		{
			// Maps each status to one icon; Stop and any unlisted value both fall back to the gray
			// image.
			switch (color)
			{
                case CommunicationStatusColor.Receiving:
                    this.pictureBox_ReceivePacket.Image = Resources.Status_Blue;
					break;
                case CommunicationStatusColor.Stop:
                    this.pictureBox_ReceivePacket.Image = Resources.Status_Gray;
					break;
                case CommunicationStatusColor.Connected:
                    this.pictureBox_ReceivePacket.Image = Resources.Status_Green;
					break;
                case CommunicationStatusColor.Disconnected:
					this.pictureBox_ReceivePacket.Image = Resources.Status_Red;
					break;
                case CommunicationStatusColor.Resend:
                    this.pictureBox_ReceivePacket.Image = Resources.Status_Yellow;
					break;
				default:
					this.pictureBox_ReceivePacket.Image = Resources.Status_Gray;
					break;
			}
		}

		/// <summary>
		/// Display version at status bar
		/// </summary>
		/// <param name="version"></param>
		public void DisplayVersionAtStatusBar(string version)
		{
			// Reads the temperature, power and pressure units from ConfigService each time it
			// runs, so it must be called again after the units change. Fixed space padding
			// separates the version from the unit list.
			this._statusBar.Panels[1].Text = version + "              " + "Unit - Temp.:" + Metric.ToString(ServiceManager.ConfigService.CurrentMetric.Temperature) + 
                                            "   Power :"+ Metric.ToString( ServiceManager.ConfigService.CurrentMetric.Power ) +"   Pressure : " + Metric.ToString(ServiceManager.ConfigService.CurrentMetric.Pressure);
		}

        /// <summary>
        /// Display COM Port at status bar
        /// </summary>
        /// <param name="port"></param>
        public void DisplayCOMPortAtStatusBar(string port)
        {
            // Panel 9 is the tenth status panel, 50 pixels wide in the designer; the port string
            // is shown as given.
            this._statusBar.Panels[9].Text = port;
        }

		/// <summary>
		/// Display message at main title description
		/// </summary>
		/// <param name="title"></param>
		public void DisplayMainTitle(string title)
		{
			// Example: base "TalbeNia" and title "Site A" give "TalbeNia - Site A"; a null title
			// leaves "TalbeNia - ".
			this.Text = this._originalTitle + ' ' + "-" + ' ' + title;
		}

		/// <summary>
		/// Reset main title description
		/// </summary>
		public void ResetMainTitle()
		{
			// Also used after DisplayMainTitle to drop the " - title" suffix.
			this.Text = this._originalTitle;
		}

		private void _uiRibbonManager_BeforeApplicationMenuDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With no subscribers nothing happens. e.Cancel is never set, so the application menu
			// always opens.
			if (this.ApplicationMenuDropping != null)
			{
                this.ApplicationMenuDropping(this, null);
			}
		}

	}
}

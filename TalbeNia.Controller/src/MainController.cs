/*
 * Routes what the user does in the main window to the services and dialogs, and shows the link's
 * state back in the window. A ribbon tool click is looked up by its key in a fixed table and
 * turned into one interaction with an optional parameter. Handle carries it out; the EHS pane
 * buttons also call Handle directly. Service events drive the rest. A status change redraws the
 * connect captions and the status image, and clears the dynamic panes once the link is down. Each
 * new device may add an outdoor unit to the control-unit list or start watching an indoor unit for
 * EHS model information.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TalbeNia.Communicator;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using TalbeNia.View;

namespace TalbeNia.Controller
{
    /// <summary>What the user asked for through the window.</summary>
    public enum UserInterationState
    {
        /// <summary>
        /// EHSUpload has no entry in ToolStates. Only the buttons that AddEHSPanes creates raise
        /// it, and they pass the EHS type as the parameter.
        /// </summary>
        Exit, About, Connect, SelectPort, SelectControlUnit, StartBackup, OpenRecordFile, ReplaySpeedUp, ReplaySpeedDown,
        EmptyRoomControl, TestRunResult, FirmwareUpdate, HWTest, IndoorOptionWriter, AbnormalDataBackup, AddressChange, EHSUpload, EEPROMWriter
    }

    /// <summary>
    /// Joins the main window to the services: turns the ribbon's tool clicks into user
    /// interactions, opens the views, and shows the link's state in the window.
    /// </summary>
    public class MainController
    {
        /// <summary>
        /// Keys are ribbon tool keys, and ToolClick ignores a click on any tool not listed here.
        /// Several keys share one state: both Connect keys toggle the link, and the occupied and
        /// unoccupied room tools open the same dialog. The key "RawdataViewer" leads to the address
        /// change view.
        /// </summary>
        private static readonly Dictionary<string, UserInterationState> ToolStates = new Dictionary<string, UserInterationState>
        {
            { "Close", UserInterationState.Exit },
            { "AboutTalbeNia", UserInterationState.About },
            { "Connect", UserInterationState.Connect },
            { "MenuHome_SerialPort_Connect", UserInterationState.Connect },
            { "Port Name", UserInterationState.SelectPort },
            { "Control unit", UserInterationState.SelectControlUnit },
            { "Start Backup", UserInterationState.StartBackup },
            { "Open Record File", UserInterationState.OpenRecordFile },
            { "SpeedUp", UserInterationState.ReplaySpeedUp },
            { "SpeedDown", UserInterationState.ReplaySpeedDown },
            { "Control Unoccupied Room", UserInterationState.EmptyRoomControl },
            { "Control Occupied Room", UserInterationState.EmptyRoomControl },
            { "Auto Start Up Result", UserInterationState.TestRunResult },
            { "UART_Update", UserInterationState.FirmwareUpdate },
            { "HWTest", UserInterationState.HWTest },
            { "IndoorOptionWriter", UserInterationState.IndoorOptionWriter },
            { "EEPROM Writer", UserInterationState.EEPROMWriter },
            { "Abnormal Data Backup", UserInterationState.AbnormalDataBackup },
            { "RawdataViewer", UserInterationState.AddressChange }
        };

        /// <summary>The EHS types whose upload pane is open, found from the model numbers the units report.</summary>
        private readonly HashSet<EHSEvents> _ehsPanes = new HashSet<EHSEvents>();

        /// <summary>
        /// Passed on to the about box and to the indoor option writer view.
        /// </summary>
        private readonly UserInfo _user;

        public MainFrame MainFrame { get; private set; }

        /// <summary>
        /// The subscriptions are made once, here, and are never removed in this class. The status
        /// bar starts with the configured port and the Stop image, and keeps them until the first
        /// status change arrives.
        /// </summary>
        public MainController(MainFrame mainFrame, UserInfo user)
        {
            MainFrame = mainFrame;
            _user = user;
            MainFrame._uiRibbonManager.ToolClick += ToolClick;
            // The port list is rebuilt each time the application menu drops down, so the selection
            // always follows the port chosen last.
            MainFrame.ApplicationMenuDropping += (s, e) => FillPortList();
            MainFrame.FormClosed += (s, e) => ServiceManager.CommunicationService.Close();
            ServiceManager.CommunicationService.StatusChanged += (s, e) => ShowLinkState();
            ServiceManager.DeviceUnitService.DeviceAdded += DeviceAdded;
            MainFrame.DisplayVersionAtStatusBar(ServiceManager.ConfigService.Version);
            MainFrame.DisplayCOMPortAtStatusBar("COM" + ServiceManager.ConfigService.SelectedPort);
            MainFrame.ShowStatusCommunication(CommunicationStatusColor.Stop);
        }

        private UltraToolbarsManager Ribbon
        {
            get { return MainFrame._uiRibbonManager; }
        }

        private void ToolClick(object sender, ToolClickEventArgs e)
        {
            UserInterationState state;
            if (!ToolStates.TryGetValue(e.Tool.Key, out state)) return;
            // A list tool passes the key of its chosen item, for example "3" from the port list. A
            // combo box passes its current value, which replaces any list item key. Every other
            // tool passes null.
            object parameter = e.ListToolItem != null ? e.ListToolItem.Key : null;
            if (e.Tool is ComboBoxTool) parameter = ((ComboBoxTool)e.Tool).Value;
            Handle(new UserInteractionEventArgs(state, parameter));
        }

        /// <summary>Carries out one interaction.</summary>
        public void Handle(UserInteractionEventArgs e)
        {
            switch (e.State)
            {
                case UserInterationState.Exit:
                    MainFrame.Close();
                    break;
                case UserInterationState.About:
                    AboutBox about = new AboutBox(_user, ServiceManager.ConfigService.Version);
                    about.RestartRequesting += (s, a) => Application.Restart();
                    about.ShowDialog(MainFrame);
                    break;
                case UserInterationState.Connect:
                    ToggleLink();
                    break;
                case UserInterationState.SelectPort:
                    // The parameter is an item key written by FillPortList, so "3" sets port 3 and
                    // the status bar shows COM3. A key that is not a number makes int.Parse throw.
                    if (e.Parameter == null) break;
                    ServiceManager.ConfigService.SelectedPort = int.Parse((string)e.Parameter);
                    MainFrame.DisplayCOMPortAtStatusBar("COM" + ServiceManager.ConfigService.SelectedPort);
                    break;
                case UserInterationState.SelectControlUnit:
                    // The combo value is an address string added by DeviceAdded. NAddress.Parse
                    // turns it back into an address.
                    if (e.Parameter != null)
                        ServiceManager.ControlLayerService.SelectedControlUnit = new ControlUnit(NAddress.Parse((string)e.Parameter));
                    break;
                case UserInterationState.StartBackup:
                    ToggleBackup();
                    break;
                case UserInterationState.OpenRecordFile:
                    OpenRecordFile();
                    break;
                case UserInterationState.ReplaySpeedUp:
                case UserInterationState.ReplaySpeedDown:
                    ChangeReplaySpeed(e.State == UserInterationState.ReplaySpeedUp);
                    break;
                case UserInterationState.EmptyRoomControl:
                    new EmptyRoomControlDialog().ShowDialog(MainFrame);
                    break;
                case UserInterationState.TestRunResult:
                    new TestRunResultDialog().ShowDialog(MainFrame);
                    break;
                case UserInterationState.FirmwareUpdate:
                    // The update talks to the unit's boot loader over the port itself.
                    ServiceManager.CommunicationService.Close();
                    new UARTUpdateView().ShowDialog(MainFrame);
                    break;
                case UserInterationState.HWTest:
                    new HWTestView().ShowDialog(MainFrame);
                    break;
                case UserInterationState.IndoorOptionWriter:
                    OpenIndoorOptionWriter();
                    break;
                case UserInterationState.AbnormalDataBackup:
                    new OutdoorEepromHistoryView().ShowDialog(MainFrame);
                    break;
                case UserInterationState.AddressChange:
                    new AddressChangeView().ShowDialog(MainFrame);
                    break;
                case UserInterationState.EEPROMWriter:
                    new EEPROMWriterView().ShowDialog(MainFrame);
                    break;
                case UserInterationState.EHSUpload:
                    // The parameter must be an EHSEvents value. The result box appears only when
                    // the dialog returns OK, and IsSuccess picks the success or the failure text.
                    EHSUploadDialog upload = new EHSUploadDialog((EHSEvents)e.Parameter);
                    if (upload.ShowDialog(MainFrame) == DialogResult.OK)
                        MessageBox.Show(MainFrame, LocalText.GetInstance().GetAppText(upload.IsSuccess ? "EHSImportDialogSuccess" : "EHSImportDialogFail"), LocalText.GetInstance().GetAppText("EHSImportDialogText"));
                    break;
            }
        }

        /// <summary>The port list of the application menu: COM1 to COM16, the chosen one selected.</summary>
        private void FillPortList()
        {
            ListTool ports = (ListTool)Ribbon.Tools["Port Name"];
            ports.ListToolItems.Clear();
            // Item keys are the bare numbers 1 to 16 and the captions are the COM names. Handle
            // parses the key back into SelectedPort.
            for (int n = 1; n <= 16; n++)
                ports.ListToolItems.Add(n.ToString(), "COM" + n);
            // The index is the port number minus one: port 1 selects item 0 and port 16 selects
            // item 15.
            ports.SelectedItemIndex = ServiceManager.ConfigService.SelectedPort - 1;
        }

        private bool IsSerialLinkOpen
        {
            // The link counts as open only while the active communicator is a serial one. During
            // file replay it reads as closed, so the connect tool starts a serial link instead of
            // closing anything.
            get { return ServiceManager.CommunicationService.Communicator is SerialCommunicator; }
        }

        /// <summary>Connects to the chosen port and asks for the layer, or disconnects.</summary>
        private void ToggleLink()
        {
            if (IsSerialLinkOpen)
            {
                ServiceManager.CommunicationService.Close();
                return;
            }
            // StartProject opens the serial link on the chosen port. On failure, the warning text
            // ends with that port number.
            if (!ServiceManager.StartProject(CommunicationType.Serial))
            {
                MessageBox.Show(MainFrame, LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailOpenSerialPort") + ServiceManager.ConfigService.SelectedPort,
                    LocalText.GetInstance().GetAppText("Idiom_ProgramName"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // After a successful open, the address setting dialog is shown modally before the
            // method returns.
            new SettingMyAddress(MainFrame).ShowDialog(MainFrame);
        }

        /// <summary>Shows the link in the window: the connect captions, the status image and, on closing, the layer.</summary>
        private void ShowLinkState()
        {
            // The captions follow the communicator type, but the status image follows the service
            // status. The two can differ, for example while a serial communicator exists but is
            // not yet Connected.
            string caption = LocalText.GetInstance().GetAppText(IsSerialLinkOpen ? "Idiom_Disconnect" : "Idiom_Connect");
            Ribbon.Tools["Connect"].SharedProps.Caption = caption;
            Ribbon.Tools["MenuHome_SerialPort_Connect"].SharedProps.Caption = caption;
            bool open = ServiceManager.CommunicationService.Status == CommunicationStatus.Connected;
            MainFrame.ShowStatusCommunication(open ? CommunicationStatusColor.Connected : CommunicationStatusColor.Disconnected);
            // On every status change the backup caption goes back to Start and the control-unit
            // list is emptied. DeviceAdded refills the list as outdoor units are found again.
            Ribbon.Tools["Start Backup"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuBackup_Network_Start");
            ((ComboBoxTool)Ribbon.Tools["Control unit"]).ValueList.ValueListItems.Clear();
            // Only on a dead link are the dynamic panes, the EHS set and the title reset. Clearing
            // _ehsPanes lets the same EHS panes be added again on the next link.
            if (!open)
            {
                MainFrame.RemoveDynamicPanel();
                _ehsPanes.Clear();
                MainFrame.ResetNetworkPositionLayer();
                MainFrame.ResetMainTitle();
            }
        }

        private void DeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            // Only ExtendedIndoorUnit_X20 devices are watched for EHS model data. Each of them
            // gets its own handler, and that handler runs on every later entity update.
            if (e.Device.Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20)
                e.Device.EntityUpdated += (s, a) => AddEHSPanes(a.DataEntity);
            // Only outdoor units reach the control-unit list, each added under its address string.
            // The list value is then set back to the selected control unit, so adding a unit never
            // moves the selection.
            if (e.Device.Address.Class != NAddress.AddressClass.OutdoorUnit) return;
            ComboBoxTool controlUnits = (ComboBoxTool)Ribbon.Tools["Control unit"];
            controlUnits.ValueList.ValueListItems.Add(e.Device.Address.ToString(), e.Device.Address.ToString());
            controlUnits.Value = ServiceManager.ControlLayerService.SelectedControlUnit.Address.ToString();
        }

        /// <summary>On a live link, a pane per EHS type found, whose button opens the upload for that type.</summary>
        private void AddEHSPanes(DataEntity entity)
        {
            // Only the model information entity on a live serial link is used. Updates that arrive
            // during file replay are ignored.
            if (entity.ID != "VAR_in_model_information" || !IsSerialLinkOpen) return;
            double model = entity.NumericValue;
            var types = new List<EHSEvents>();
            // The ranges overlap, so one model may open two panes. Model 115 gives Mono and
            // LowTemp, 117 gives TDMPlus and LowTemp, 112 gives LowTemp only, 125 gives HighTemp,
            // and 130 gives none.
            if (model >= 115 && model <= 116) types.Add(EHSEvents.EHSMonoInstall);
            if (model == 117) types.Add(EHSEvents.EHSTDMPlusInstall);
            if (model >= 110 && model <= 119) types.Add(EHSEvents.EHSLowTempInstall);
            if (model >= 120 && model <= 129) types.Add(EHSEvents.EHSHighTempInstall);
            foreach (EHSEvents type in types)
            {
                // HashSet.Add returns false for a type already shown, so repeated updates add no
                // second pane for that type until ShowLinkState clears the set.
                if (!_ehsPanes.Add(type)) continue;
                Button upload = new Button { Text = LocalText.GetInstance().GetDomainText("EHSImportDialogUpload"), Dock = DockStyle.Top };
                // Each button's handler keeps the type of its own loop pass and opens the upload
                // for that type through Handle.
                upload.Click += (s, a) => Handle(new UserInteractionEventArgs(UserInterationState.EHSUpload, type));
                MainFrame.AddPanel(new Infragistics.Win.UltraWinDock.DockableControlPane(type.ToString(), "EHS " + type, upload),
                    Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft);
            }
        }

        /// <summary>Starts recording the link's traffic to a record file under the record folder, or stops it.</summary>
        private void ToggleBackup()
        {
            SerialCommunicator serial = ServiceManager.CommunicationService.Communicator as SerialCommunicator;
            if (serial == null) return;
            // A null SaveRawDataInstance counts as not recording. The first click starts a backup
            // and renames the tool to Stop, and the next click stops it and renames the tool back.
            if (serial.SaveRawDataInstance == null)
            {
                serial.StartBackup(new BackupInfo
                {
                    ModelKey = ServiceManager.CurrentProject.Key,
                    ModelName = ServiceManager.CurrentProject.RegionalName,
                    Version = ServiceManager.ConfigService.Version,
                    BackupDirectory = Path.Combine(ServiceManager.ConfigService.GetRecordFolderPath(), "RecordData")
                });
                Ribbon.Tools["Start Backup"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuBackup_Network_Stop");
            }
            else
            {
                serial.StopBackup();
                Ribbon.Tools["Start Backup"].SharedProps.Caption = LocalText.GetInstance().GetAppText("MenuBackup_Network_Start");
            }
        }

        private void OpenRecordFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Record (*.ndvr)|*.ndvr|*.*|*.*" })
            {
                if (dialog.ShowDialog(MainFrame) != DialogResult.OK) return;
                // The title and the speed label change only when ReplayService.Open reports
                // success. A failed open leaves the window as it was.
                if (ServiceManager.ReplayService.Open(dialog.FileName))
                {
                    MainFrame.DisplayMainTitle(dialog.FileName);
                    Ribbon.Tools["SpeedLabel"].SharedProps.Caption = "x" + ServiceManager.ReplayService.ReplaySpeed;
                }
            }
        }

        private void ChangeReplaySpeed(bool faster)
        {
            if (!(ServiceManager.CommunicationService.Communicator is FileCommunicator)) return;
            int speed = ServiceManager.ReplayService.ReplaySpeed;
            // The speed doubles up to 64 and halves down to 1 using integer division. For example,
            // 8 up gives 16, 48 up gives 64, 3 down gives 1, and 1 down stays 1.
            ServiceManager.ReplayService.ReplaySpeed = faster ? Math.Min(64, speed * 2) : Math.Max(1, speed / 2);
            Ribbon.Tools["SpeedLabel"].SharedProps.Caption = "x" + ServiceManager.ReplayService.ReplaySpeed;
        }

        /// <summary>With no link up, asks first whether to write over a direct one-to-one link, and opens it.</summary>
        private void OpenIndoorOptionWriter()
        {
            bool direct = false;
            // With a link already up, the view opens at once with IsDirectComm false. Otherwise
            // the user is asked first: declining returns without opening anything, and accepting
            // tries to open a serial link.
            if (ServiceManager.CommunicationService.Status != CommunicationStatus.Connected)
            {
                OptionStartSelectDialog start = new OptionStartSelectDialog();
                start.ShowDialog(MainFrame);
                if (!start.IsDirectCommOK) return;
                // direct holds whether that open succeeded, so a failed open still shows the view,
                // in non-direct mode.
                direct = ServiceManager.StartProject(CommunicationType.Serial);
            }
            new IndoorOptionWritingView(_user) { IsDirectComm = direct }.ShowDialog(MainFrame);
        }
    }
}

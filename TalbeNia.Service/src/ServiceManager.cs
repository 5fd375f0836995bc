/*
 * Builds the program's services once, in a static registry, and wires them into one path.
 * ConfigService reads the appSettings and the tab-separated project list. CommunicationService
 * opens either a serial communicator or the replay communicator, and routes each received entity
 * to DeviceUnitService. DeviceUnitService keeps one DeviceUnit per sender address and passes every
 * entity on to ReportDataService. ControlLayerService and DisplayService rely on that registry
 * too: the first reacts to new units and the second loads setting frames from XML.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using TalbeNia.Communicator;
using TalbeNia.Communicator.NASA;
using TalbeNia.Service.EEPROM;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Service
{
    public enum CommunicationType
    {
        Serial, FileReplay
    }

    /// <summary>The program's services, shared by the window and its views.</summary>
    public static class ServiceManager
    {
        public static ConfigService ConfigService { get; private set; }
        public static CommunicationService CommunicationService { get; private set; }
        public static DeviceUnitService DeviceUnitService { get; private set; }
        public static ControlLayerService ControlLayerService { get; private set; }
        public static ReportDataService ReportDataService { get; private set; }
        public static DisplayService DisplayService { get; private set; }
        public static EEPROMWriteService EEPROMWriteService { get; private set; }
        public static ReplayService ReplayService { get; private set; }
        public static Project CurrentProject { get; set; }

        /// <summary>
        /// The order of construction matters: ControlLayerService's constructor subscribes to
        /// ServiceManager.DeviceUnitService, so DeviceUnitService must already be assigned or that
        /// subscription throws.
        /// </summary>
        static ServiceManager()
        {
            ConfigService = new ConfigService();
            CommunicationService = new CommunicationService();
            DeviceUnitService = new DeviceUnitService();
            ControlLayerService = new ControlLayerService();
            ReportDataService = new ReportDataService();
            DisplayService = new DisplayService();
            EEPROMWriteService = new EEPROMWriteService();
            ReplayService = new ReplayService();
            // This runs after every service exists. CurrentProject is null when the key matches no
            // project and is not empty.
            CurrentProject = ConfigService.GetProjectByKey(ConfigService.ProjectKey);
        }

        /// <summary>Opens the link of the current project: the serial port chosen, or the record file to replay.</summary>
        public static bool StartProject(CommunicationType type)
        {
            // A replay reuses the one ReplayService communicator. A serial link is built fresh on
            // every call from the port number in the settings.
            CommunicatorBase communicator = type == CommunicationType.FileReplay
                ? (CommunicatorBase)ReplayService.ReplayCommunicator
                : new SerialCommunicator(9600, ConfigService.SelectedPort);
            return CommunicationService.Open(communicator);
        }
    }

    /// <summary>Units of measure the user works in.</summary>
    public class MetricSetting
    {
        public MeasureType Temperature { get; set; }
        public MeasureType Power { get; set; }
        public MeasureType Pressure { get; set; }
        public MeasureType CoolingCapa { get; set; }
    }

    /// <summary>
    /// The program's settings (appSettings of its .config file) and the project list
    /// (Projects\ProjectList.txt beside the program: "key&lt;TAB&gt;regional name" a line).
    /// </summary>
    public class ConfigService
    {
        private readonly List<Project> _projects = new List<Project>();

        public int SelectedPort { get; set; }
        public string Version { get; private set; }
        public string RecordFilePath { get; set; }
        public string ProjectKey { get; private set; }
        public MetricSetting CurrentMetric { get; private set; }

        public ConfigService()
        {
            // An empty or missing setting falls back to port 1. A value that is not an integer
            // makes int.Parse throw inside the constructor.
            SelectedPort = int.Parse(Setting("SelectedPort", "1"));
            Version = Setting("Version", "1.0");
            RecordFilePath = Setting("RecordFilePath", "");
            ProjectKey = Setting("Project", "");
            CurrentMetric = new MetricSetting
            {
                Temperature = Metric.Parse(Setting("Temperature", "Celsius")),
                Power = Metric.Parse(Setting("Power", "SI_POWER_KW")),
                Pressure = Metric.Parse(Setting("Pressure", "SI_PRES")),
                CoolingCapa = Metric.Parse(Setting("CoolingCapa", "SI_CAPA_KW"))
            };
            // Each line is split on tabs, and only lines with exactly two fields become projects.
            // Blank lines and lines with extra tabs are skipped, and duplicate keys are all kept.
            string list = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects", "ProjectList.txt");
            if (File.Exists(list))
                foreach (string[] fields in File.ReadAllLines(list).Select(l => l.Split('\t')).Where(f => f.Length == 2))
                    _projects.Add(new Project { Key = fields[0], RegionalName = fields[1] });
        }

        private static string Setting(string name, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[name];
            // An empty value counts as missing, so a setting written as key="" still gets the
            // default.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>Where records and backups go: the setting RecordFolder, else Documents\TalbeNia.</summary>
        public string GetRecordFolderPath()
        {
            // The default path is computed on each call from the current user's Documents folder.
            // It is only a string; nothing here creates the folder.
            return Setting("RecordFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "TalbeNia"));
        }

        public Project GetProjectByKey(string key)
        {
            // An exact key match wins. Failing that, an empty or null key falls back to the first
            // listed project, and an unknown key yields null. For example, with projects A and B,
            // "" gives A and "X" gives null.
            return _projects.FirstOrDefault(p => p.Key == key) ?? (string.IsNullOrEmpty(key) ? _projects.FirstOrDefault() : null);
        }
    }

    /// <summary>The live link: the communicator of a serial port or of a record replay.</summary>
    public class CommunicationService
    {
        public CommunicatorBase Communicator { get; private set; }

        /// <summary>Raised on the window's thread when a link opens or closes.</summary>
        public event EventHandler StatusChanged;

        /// <summary>The link's state in the window's terms: Connected while open, else Disconnected.</summary>
        public CommunicationStatus Status
        {
            get
            {
                // No communicator means no link, so the state is Disconnected without asking
                // anything further.
                if (Communicator == null) return CommunicationStatus.Disconnected;
                switch (Communicator.Status)
                {
                    // Opened, Running and Paused all count as Connected; every other communicator
                    // state counts as Disconnected.
                    case CommunicationStatus.Opened:
                    case CommunicationStatus.Running:
                    case CommunicationStatus.Paused:
                        return CommunicationStatus.Connected;
                    default:
                        return CommunicationStatus.Disconnected;
                }
            }
        }

        /// <summary>Closes the link in use and opens this one; its entities then reach DeviceUnitService.</summary>
        public bool Open(CommunicatorBase communicator)
        {
            // The old link is closed and unsubscribed first, and the known units are cleared. This
            // stops entities and units from a previous link mixing with the new one.
            Close();
            ServiceManager.DeviceUnitService.Clear();
            // If opening fails, Communicator stays null and this method raises no StatusChanged,
            // although Close may already have raised one.
            if (!communicator.Open()) return false;
            Communicator = communicator;
            // From here on, every entity the link receives goes to DeviceUnitService and then on
            // to ReportDataService.
            Communicator.EntityReceived += ServiceManager.DeviceUnitService.OnEntityReceived;
            if (StatusChanged != null) StatusChanged(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Sends a request and waits for its reply or its failure, or for the link to close.</summary>
        public CrpResult NSend(NPacket packet)
        {
            CommunicatorBase communicator = Communicator;
            // Only the Opened state accepts a request; a Running or Paused link returns Failed at
            // once.
            if (communicator == null || communicator.Status != CommunicationStatus.Opened)
                return new CrpResult(CrpState.Failed);
            Crp crp = new Crp(packet);
            communicator.Send(crp);
            // The wait is in slices of 200 ms, and the link state is checked between slices. A
            // link that closes mid-request therefore ends the wait with Failed instead of blocking
            // forever.
            while (!crp.TransactionFinishWaitHandle.WaitOne(200))
            {
                if (communicator.Status == CommunicationStatus.Closed)
                    return new CrpResult(CrpState.Failed);
            }
            return crp.Result;
        }

        public XPathNavigator GetMsgInfo(ushort messageNumber)
        {
            // This assumes an open link: with no communicator it throws, as do Start and Pause.
            return Communicator.GetMsgInfo(messageNumber);
        }

        public void Start()
        {
            Communicator.Start();
        }

        public void Pause()
        {
            Communicator.Pause();
        }

        public void Close()
        {
            if (Communicator == null) return;
            // The handler is detached before closing so that a closing link cannot add units after
            // it is released.
            Communicator.EntityReceived -= ServiceManager.DeviceUnitService.OnEntityReceived;
            Communicator.Close();
            Communicator = null;
            if (StatusChanged != null) StatusChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A unit found on the link, with the latest value of each entity it reported.</summary>
    public class DeviceUnit
    {
        public NAddress Address { get; private set; }
        public Dictionary<string, DataEntity> DataEntities { get; private set; }
        public event EventHandler<DataEntityEventArgs> EntityUpdated;

        public DeviceUnit(NAddress address)
        {
            Address = address;
            DataEntities = new Dictionary<string, DataEntity>();
        }

        internal void Update(DataEntity entity)
        {
            // Entities are keyed by ID, so a newer value replaces the older one. EntityUpdated
            // fires on every update, even when the value is unchanged.
            DataEntities[entity.ID] = entity;
            if (EntityUpdated != null) EntityUpdated(this, new DataEntityEventArgs(entity));
        }
    }

    public class DeviceAddedEventArgs : EventArgs
    {
        public DeviceUnit Device { get; private set; }

        public DeviceAddedEventArgs(DeviceUnit device)
        {
            Device = device;
        }
    }

    /// <summary>The units found on the link, one per sender address, built from the entities received.</summary>
    public class DeviceUnitService
    {
        private readonly Dictionary<int, DeviceUnit> _units = new Dictionary<int, DeviceUnit>();

        public event EventHandler<DeviceAddedEventArgs> DeviceAdded;

        public IEnumerable<DeviceUnit> DeviceUnits
        {
            get { return _units.Values; }
        }

        public List<DeviceUnit> FindDeviceUnits(NAddress.AddressClass addressClass)
        {
            // The list is a snapshot; units found later do not appear in it.
            return _units.Values.Where(u => u.Address.Class == addressClass).ToList();
        }

        internal void Clear()
        {
            _units.Clear();
        }

        /// <summary>Forgets the unit at this address, as when it moved to another.</summary>
        public void Remove(NAddress address)
        {
            // The next entity from that address builds a new unit and raises DeviceAdded again.
            _units.Remove(address.Key);
        }

        internal void OnEntityReceived(object sender, DataEntityEventArgs e)
        {
            NAddress address = e.DataEntity.NSenderAddress;
            DeviceUnit unit;
            // Units are keyed by address.Key, so two entities whose sender keys match share one
            // unit.
            if (!_units.TryGetValue(address.Key, out unit))
            {
                unit = new DeviceUnit(address);
                _units.Add(address.Key, unit);
                // DeviceAdded fires before the first Update, so handlers see a unit with no
                // entities yet.
                if (DeviceAdded != null) DeviceAdded(this, new DeviceAddedEventArgs(unit));
            }
            unit.Update(e.DataEntity);
            // The report data is fed only after the unit has recorded the entity.
            ServiceManager.ReportDataService.OnEntity(e.DataEntity);
        }
    }

    /// <summary>A control unit (an outdoor unit) and the units on its channel.</summary>
    public class ControlUnit
    {
        public NAddress Address { get; private set; }

        public ControlUnit(NAddress address)
        {
            Address = address;
        }

        public IDictionary<int, DeviceUnit> DeviceUnits
        {
            get
            {
                // The result is rebuilt on every read, from all known units on the same channel,
                // including the control unit itself if it was reported. The keys come from the
                // service's own keys, so they are unique.
                return ServiceManager.DeviceUnitService.DeviceUnits.Where(u => u.Address.Channel == Address.Channel)
                    .ToDictionary(u => u.Address.Key);
            }
        }
    }

    /// <summary>The control unit the window works with: the first one found until the user picks another.</summary>
    public class ControlLayerService
    {
        public ControlUnit SelectedControlUnit { get; set; }

        public ControlLayerService()
        {
            // The selection starts as NAddress.SetBoradCastOutdoor and is replaced by the first
            // outdoor unit reported.
            SelectedControlUnit = new ControlUnit(NAddress.SetBoradCastOutdoor);
            ServiceManager.DeviceUnitService.DeviceAdded += (s, e) =>
            {
                // The switch happens only while the selected address is still 0xFF. Once a unit is
                // chosen, later outdoor units leave the choice alone.
                if (e.Device.Address.Class == NAddress.AddressClass.OutdoorUnit && SelectedControlUnit.Address.Address == 0xFF)
                    SelectedControlUnit = new ControlUnit(e.Device.Address);
            };
        }
    }

    /// <summary>Report tables built from what the units report.</summary>
    public class ReportDataService
    {
        public TestRunResultDataSet TestRunResultDataSet { get; private set; }

        public ReportDataService()
        {
            TestRunResultDataSet = new TestRunResultDataSet();
        }

        internal void OnEntity(DataEntity entity)
        {
            // Only entities whose ID starts with "AutoCheck_" reach the test-run table; all others
            // are ignored here.
            if (entity.ID.StartsWith("AutoCheck_")) TestRunResultDataSet.SetResult(entity);
        }
    }

    /// <summary>The auto start-up (test run) results: a row an inspection factor, a column a unit.</summary>
    public class TestRunResultDataSet : DataSet
    {
        public DataTable TestRunResultTable { get; private set; }

        public TestRunResultDataSet()
        {
            TestRunResultTable = Tables.Add("TestRunResult");
            TestRunResultTable.Columns.Add("InspectFactor", typeof(string));
            // The primary key on InspectFactor is what lets SetResult find an existing row by
            // entity ID.
            TestRunResultTable.PrimaryKey = new[] { TestRunResultTable.Columns[0] };
        }

        internal void SetResult(DataEntity entity)
        {
            string unit = entity.NSenderAddress.ToString();
            // Columns grow as units report, named by the sender address's text.
            if (!TestRunResultTable.Columns.Contains(unit)) TestRunResultTable.Columns.Add(unit, typeof(string));
            // A new row holds only its ID, so the cells of other units stay DBNull until they
            // report. For example, AutoCheck_X from unit A adds column A and row AutoCheck_X;
            // later the same ID from unit B adds column B and fills B on that same row.
            DataRow row = TestRunResultTable.Rows.Find(entity.ID) ?? TestRunResultTable.Rows.Add(entity.ID);
            row[unit] = entity.TextValue;
        }
    }
}

namespace TalbeNia.Service
{
    using System.Globalization;
    using System.Xml.Linq;
    using TalbeNia.Shared.Gadget;

    /// <summary>
    /// The setting frames, from Projects\Display\Frames.xml beside the program:
    /// &lt;Frame ID&gt;&lt;Gadget&gt;&lt;Entity TargetID="hex message number"/&gt;...
    /// </summary>
    public class DisplayService
    {
        public List<GadgetFrame> Frames { get; private set; }

        public DisplayService()
        {
            Frames = new List<GadgetFrame>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects", "Display", "Frames.xml");
            // With no file, the frame list is left empty rather than failing.
            if (!File.Exists(path)) return;
            foreach (XElement frame in XDocument.Load(path).Root.Elements("Frame"))
            {
                // A frame without an ID attribute gets a null ID.
                GadgetFrame gadgetFrame = new GadgetFrame { ID = (string)frame.Attribute("ID") };
                foreach (XElement gadget in frame.Elements("Gadget"))
                {
                    GadgetBase gadgetBase = new GadgetBase();
                    foreach (XElement entity in gadget.Elements("Entity"))
                        gadgetBase.GadgetEntities.Add(new GadgetEntity { UserCommandInfo = new UserCommandInfo { TargetID = ushort.Parse((string)entity.Attribute("TargetID"), NumberStyles.HexNumber) } });
                    gadgetFrame.ChildGadgets.Add(gadgetBase);
                }
                Frames.Add(gadgetFrame);
            }
        }
    }
}

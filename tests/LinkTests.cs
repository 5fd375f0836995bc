using System.IO;
using System.Linq;
using TalbeNia.Communicator;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using Xunit;

namespace TalbeNia.Tests
{
    [Collection("StandIn")]
    public class LinkTests
    {
        [Fact]
        public void ConnectingFindsTheUnitsAndABackupReplaysIntoTheSameEntities()
        {
            ServiceManager.ConfigService.SelectedPort = 99;
            Assert.False(ServiceManager.StartProject(CommunicationType.Serial));
            Assert.Equal(CommunicationStatus.Disconnected, ServiceManager.CommunicationService.Status);

            StandIn.Connect();
            Assert.Equal(CommunicationStatus.Connected, ServiceManager.CommunicationService.Status);
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("20.00.01") != null && RoomTests.Unit("20.00.01").DataEntities.ContainsKey("VAR_in_model_information")));
            Assert.Equal("10.00.00", ServiceManager.ControlLayerService.SelectedControlUnit.Address.ToString());
            Assert.Contains(ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.Indoor), u => u.Address.ToString() == "20.00.02");

            string folder = Path.Combine(Path.GetTempPath(), "talbenia-backup-" + System.Guid.NewGuid().ToString("N"));
            var serial = (SerialCommunicator)ServiceManager.CommunicationService.Communicator;
            serial.StartBackup(new BackupInfo { ModelKey = "DVM S NASA", ModelName = "DVM S", Version = "1.0", BackupDirectory = folder });
            Ui.WaitFor(() => false, 2500);
            serial.StopBackup();
            ServiceManager.CommunicationService.Close();
            string record = Directory.GetFiles(folder, "*.ndvr", SearchOption.AllDirectories).Single();

            Assert.True(ServiceManager.ReplayService.Open(record));
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("20.00.01") != null && RoomTests.Unit("20.00.01").DataEntities.ContainsKey("VAR_in_model_information")));
            ServiceManager.ReplayService.Close();
            Directory.Delete(folder, true);
        }
    }
}

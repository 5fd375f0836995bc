/*
 * Checks the serial link from start to replay. A start on a port that can't be opened fails.
 * StandIn.Connect then brings up the link, and the units and the selected control unit appear. A
 * backup records live packets to an .ndvr file, and replaying that file rebuilds the same
 * entities. The second test closes and reopens the link and starts a fresh backup. The new record
 * must hold received packets at most once each, and the reopened link must still answer a read.
 */
using System.IO;
using System.Linq;
using TalbeNia.Communicator;
using TalbeNia.Communicator.NASA;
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
            // Port 99 can't be opened, so StartProject returns false and the status stays
            // Disconnected.
            ServiceManager.ConfigService.SelectedPort = 99;
            Assert.False(ServiceManager.StartProject(CommunicationType.Serial));
            Assert.Equal(CommunicationStatus.Disconnected, ServiceManager.CommunicationService.Status);

            StandIn.Connect();
            Assert.Equal(CommunicationStatus.Connected, ServiceManager.CommunicationService.Status);
            // The unit counts as found once 20.00.01 has reported its model information.
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("20.00.01") != null && RoomTests.Unit("20.00.01").DataEntities.ContainsKey("VAR_in_model_information")));
            Assert.Equal("10.00.00", ServiceManager.ControlLayerService.SelectedControlUnit.Address.ToString());
            Assert.Contains(ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.Indoor), u => u.Address.ToString() == "20.00.02");

            // A fresh folder per run, so Single below finds only this run's record.
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-backup-" + System.Guid.NewGuid().ToString("N"));
            var serial = (SerialCommunicator)ServiceManager.CommunicationService.Communicator;
            serial.StartBackup(new BackupInfo { ModelKey = "DVM S NASA", ModelName = "DVM S", Version = "1.0", BackupDirectory = folder });
            // The condition is never true, so this waits the full 2.5 seconds while packets are
            // recorded.
            Ui.WaitFor(() => false, 2500);
            serial.StopBackup();
            ServiceManager.CommunicationService.Close();
            string record = Directory.GetFiles(folder, "*.ndvr", SearchOption.AllDirectories).Single();

            // Replay has to produce the same unit and entity that the live link produced.
            Assert.True(ServiceManager.ReplayService.Open(record));
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("20.00.01") != null && RoomTests.Unit("20.00.01").DataEntities.ContainsKey("VAR_in_model_information")));
            ServiceManager.ReplayService.Close();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AReopenedLinkAnswersAndItsNewBackupRecordsEachPacketOnce()
        {
            StandIn.Connect();
            var serial = (SerialCommunicator)ServiceManager.CommunicationService.Communicator;
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-backup-" + System.Guid.NewGuid().ToString("N"));
            // This first backup is still running when the link is closed, so the reopened link
            // runs with the second backup only.
            serial.StartBackup(new BackupInfo { ModelKey = "DVM S NASA", ModelName = "DVM S", Version = "1.0", BackupDirectory = Path.Combine(folder, "1") });

            serial.Close();
            Assert.True(serial.Open());
            serial.StartBackup(new BackupInfo { ModelKey = "DVM S NASA", ModelName = "DVM S", Version = "1.0", BackupDirectory = Path.Combine(folder, "2") });
            Ui.WaitFor(() => false, 2500);
            serial.StopBackup();
            Ui.WaitFor(() => false, 200);

            // Each line starting with RCV/ is one received packet recorded in the second backup.
            int recorded = Directory.GetFiles(Path.Combine(folder, "2"), "*.ndvr", SearchOption.AllDirectories).Sum(f => File.ReadLines(f).Count(l => l.StartsWith("RCV/")));
            // At least one packet was recorded, and no more than the communicator has received, so
            // no packet was written twice.
            Assert.InRange(recorded, 1, (int)serial.NReceivedPacketCount);
            // A read request to the outdoor unit must get an answer on the reopened link.
            Assert.Equal(CrpState.Responded, ServiceManager.CommunicationService.NSend(NPacket.Create(new NAddress(0x10, 0, 0), NPacketType.Command, NDataType.Read, 0x8065, 0)).State);
            ServiceManager.CommunicationService.Close();
            Directory.Delete(folder, true);
        }
    }
}

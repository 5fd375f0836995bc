/*
 * Checks the replay of packet records made with SaveRawData, played through ReplayService,
 * MainFrame's player or a FileAdapter used directly. The tests cover play, pause, end, seeking,
 * end time, splitting and refusal. MakeRecord puts each packet's position into message 0x4217,
 * which the unit reports as VAR_IN_EEV_VALUE, so Step shows how far a replay has got. Each test
 * records into its own temporary folder and deletes it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Communicator;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using TalbeNia.View;
using Xunit;

namespace TalbeNia.Tests
{
    public class ReplayTests
    {
        public ReplayTests()
        {
            // xUnit builds a new instance for each test, so the rule files are installed before
            // every test.
            RuleFiles.Install();
        }

        /// <summary>A record made by the program's recorder: unit 20.00.01 reports room control used, 0.2 s apart.</summary>
        internal static string MakeRecord(string folder, params int[] values)
        {
            var recorder = new SaveRawData(new BackupInfo { ModelKey = "DVM S NASA", Version = "1.0", BackupDirectory = folder, ModelName = "DVM S" });
            recorder.Initialize();
            DateTime t = DateTime.Now;
            // Packet i carries the given value in 0x40BD and i itself in 0x4217, stamped 200 ms
            // after packet i-1. With eight values the record spans 0 to 1400 ms.
            for (int i = 0; i < values.Length; i++)
                recorder.SavePacket("RCV/", new BytesReceiveEventArgs(CommunicatorTests.FromUnit(new NMessageSet(0x40BD, values[i]), new NMessageSet(0x4217, i)), t.AddMilliseconds(200 * i)));
            recorder.Dispose();
            return recorder.RawDataFileName;
        }

        private static double Step(DeviceUnit unit)
        {
            // Returns -1 while there is no unit or no VAR_IN_EEV_VALUE entry, so a wait for
            // Step(...) >= 0 holds only after a first line has played.
            return unit == null || !unit.DataEntities.ContainsKey("VAR_IN_EEV_VALUE") ? -1 : unit.DataEntities["VAR_IN_EEV_VALUE"].NumericValue;
        }

        [Fact]
        public void RecordOpensPlaysPausesAndResumesIntoTheUnits()
        {
            Ui.Install();
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            // Seven lines with value 1 and then one with 0. The last line carries index 7 and
            // turns room control back off.
            string record = MakeRecord(folder, 1, 1, 1, 1, 1, 1, 1, 0);
            ReplayService replay = ServiceManager.ReplayService;
            Func<DeviceUnit> unit = () => ServiceManager.DeviceUnitService.FindDeviceUnits(NAddress.AddressClass.Indoor).FirstOrDefault();

            Assert.True(replay.Open(record));
            Assert.True(replay.EndTime > replay.StartTime);
            Ui.WaitFor(() => Step(unit()) >= 0, 5000);
            replay.Pause();
            Ui.WaitFor(() => false, 1500); // the line already read still plays
            // The value taken after the pause must not change over a further 1.5 s, and it must be
            // below 7, so the pause came before the end.
            double paused = Step(unit());
            Ui.WaitFor(() => false, 1500);
            Assert.Equal(paused, Step(unit()));
            Assert.True(paused < 7);

            replay.Start();
            Ui.WaitFor(() => Step(unit()) >= 7);
            // Resuming plays on to the last line, index 7, whose value 0 reads as Disable.
            Assert.Equal(7, Step(unit()));
            Assert.Equal("Disable", unit().DataEntities["ENUM_IN_EMPTY_ROOM_CONTROL_USED"].TextValue);
            replay.Close();
            // Closing a replay leaves the communication service disconnected.
            Assert.Equal(CommunicationStatus.Disconnected, ServiceManager.CommunicationService.Status);

            // The same record must open again after a close.
            Assert.True(replay.Open(record));
            replay.Close();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AReplayPausesAtItsEndAndThePlayerShowsPlay()
        {
            Ui.Install();
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            string record = MakeRecord(folder, 1, 0);
            MainFrame main = new MainFrame();
            main.Show();
            RecordPlayer player = Ui.Field<RecordPlayer>(main, "_uiReplayPlayer");

            Assert.True(ServiceManager.ReplayService.Open(record));
            // The player shows play as soon as the record opens, and stops showing it once the end
            // pauses the communicator.
            Assert.True(player.IsPlayOn);
            Assert.True(Ui.WaitFor(() => !player.IsPlayOn, 5000));
            Assert.Equal(CommunicationStatus.Paused, ServiceManager.CommunicationService.Communicator.Status);

            ServiceManager.ReplayService.Close();
            main.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AReplayRaisesItsEndOnceAndWaits()
        {
            Ui.Install();
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            string record = MakeRecord(folder, 1, 0);
            // The adapter is used without the service, so its ReplayEndReached can be counted
            // directly.
            FileAdapter adapter = new FileAdapter(record);
            int ends = 0;
            adapter.ReplayEndReached += (s, e) => ends++;

            Assert.True(adapter.Open());
            // 1.5 s is far past the 200 ms record, so a count of one shows the end is raised once
            // and not again while waiting.
            Ui.WaitFor(() => false, 1500);

            Assert.Equal(1, ends);
            adapter.Close();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AJumpBackAfterAJumpToTheMiddleLandsAtItsTime()
        {
            Ui.Install();
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            // Forty zero values 200 ms apart span 7.8 s.
            FileAdapter adapter = new FileAdapter(MakeRecord(folder, new int[40]));
            DateTime played = DateTime.MinValue;
            adapter.RecordTimeStampReceived += (s, e) => played = e.DateTime;
            // Pauses, lets the line already read play for 300 ms, and clears the last timestamp.
            // It then moves, resumes, and returns the first timestamp played after the move, or
            // MinValue if none arrives within 3 s.
            Func<DateTime, DateTime> jump = to =>
            {
                adapter.IsPaused = true;
                Ui.WaitFor(() => false, 300);
                played = DateTime.MinValue;
                adapter.Move(to);
                adapter.IsPaused = false;
                Ui.WaitFor(() => played != DateTime.MinValue, 3000);
                return played;
            };
            // Paused before Open, so nothing plays before the first jump.
            adapter.IsPaused = true;
            Assert.True(adapter.Open());

            // A jump to 3.5 s must play from past 3 s. The jump back to the start must then land
            // before 2 s and not stay near the earlier position.
            Assert.True(jump(adapter.StartTime.AddSeconds(3.5)) > adapter.StartTime.AddSeconds(3));
            Assert.True(jump(adapter.StartTime) < adapter.StartTime.AddSeconds(2));
            adapter.Close();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ARecordEndingInManySentLinesEndsAtItsLastReceivedLine()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            var recorder = new SaveRawData(new BackupInfo { ModelKey = "DVM S NASA", Version = "1.0", BackupDirectory = folder, ModelName = "DVM S" });
            recorder.Initialize();
            byte[] packet = CommunicatorTests.FromUnit(new NMessageSet(0x40BD, 1));
            recorder.SavePacket("RCV/", new BytesReceiveEventArgs(packet, DateTime.Now));
            // One received line is followed by 50000 sent lines with later times. The end time
            // must come from the received line alone, so it equals the start.
            for (int i = 0; i < 50000; i++)
                recorder.SavePacket("SND/", new BytesReceiveEventArgs(packet, DateTime.Now));
            recorder.Dispose();

            FileAdapter adapter = new FileAdapter(recorder.RawDataFileName);

            Assert.Equal(adapter.StartTime, adapter.EndTime);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ARecordSplitOnALaterDayReplaysAtItsOwnDate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            var recorder = new SaveRawData(new BackupInfo { ModelKey = "DVM S NASA", Version = "1.0", BackupDirectory = folder, ModelName = "DVM S" });
            // The recorder starts a day back, and the test expects it to begin a new file during
            // the 1.5 s wait. The packet saved after that wait goes into today's file.
            recorder.StartTime = DateTime.Now.AddDays(-1);
            recorder.Initialize();
            recorder.CreateTimer(0, 0, 1);
            Ui.WaitFor(() => false, 1500);
            DateTime now = DateTime.Now;
            recorder.SavePacket("RCV/", new BytesReceiveEventArgs(CommunicatorTests.FromUnit(new NMessageSet(0x40BD, 1)), now));
            recorder.Dispose();
            Ui.Install();
            FileAdapter adapter = new FileAdapter(recorder.RawDataFileName);
            DateTime played = DateTime.MinValue;
            adapter.RecordTimeStampReceived += (s, e) => played = e.DateTime;

            // The record's start and the replayed timestamp must both carry today's date, not the
            // recorder's start date.
            Assert.Equal(now.Date, adapter.StartTime.Date);
            Assert.True(adapter.Open());
            Assert.True(Ui.WaitFor(() => played != DateTime.MinValue, 3000));
            Assert.Equal(now.Date, played.Date);
            adapter.Close();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ARecordSplitInTwoMovesItsLastFileAndKeepsTheFirst()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talbenia-replay-" + Guid.NewGuid().ToString("N"));
            var recorder = new SaveRawData(new BackupInfo { ModelKey = "DVM S NASA", Version = "1.0", BackupDirectory = folder, ModelName = "DVM S" });
            recorder.Initialize();
            recorder.CreateTimer(0, 0, 1);
            Ui.WaitFor(() => false, 1500);
            recorder.Dispose();
            // Set after Dispose. ChangeFileName is expected to move the last file to this path.
            recorder.UpdatedRawDataFileName = Path.Combine(folder, "Moved") + "\\last.ndvr";

            recorder.ChangeFileName();

            Assert.True(File.Exists(recorder.UpdatedRawDataFileName));
            // The first file stays in the folder named after ModelName.
            Assert.Single(Directory.GetFiles(Path.Combine(folder, "DVM S")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AFileThatIsNotARecordIsRefused()
        {
            string notARecord = Path.GetTempFileName();
            File.WriteAllText(notARecord, "just text\r\n");

            // Open must return false for plain text and also show a message form, which
            // CloseWhenShown closes and returns.
            Form message = WindowTests.CloseWhenShown<Form>(() => Assert.False(ServiceManager.ReplayService.Open(notARecord)));

            Assert.NotNull(message);
            File.Delete(notARecord);
        }
    }
}

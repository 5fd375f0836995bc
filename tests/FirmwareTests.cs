/*
 * Tests the UART firmware update view and the outdoor unit's abnormal-data backup, both over the
 * StandIn link. HexFile writes an Intel HEX image of the requested size to a temp file. Update
 * fills the view's path box, starts the update and waits until the close button is enabled again,
 * then returns the final message. The backup test reads the saved tab-separated sheet back. It
 * also checks that a silenced unit leaves the files in the folder unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.View;
using Xunit;

namespace TalbeNia.Tests
{
    [Collection("StandIn")]
    public class FirmwareTests
    {
        /// <summary>An Intel-hex firmware of the given size, its bytes counting up.</summary>
        private static string HexFile(int size)
        {
            // Extended linear address record with offset 0, so the 16-bit addresses of the data
            // records are absolute.
            StringBuilder hex = new StringBuilder(":020000040000FA\n");
            for (int address = 0; address < size; address += 16)
            {
                // Each data record holds 16 bytes, so size is rounded up to whole records: 0x4000
                // + 2500 = 18884 bytes gives 1181 records, 18896 bytes.
                byte[] record = new byte[] { 16, (byte)(address >> 8), (byte)address, 0 }.Concat(Enumerable.Range(address, 16).Select(i => (byte)(i * 7))).ToArray();
                // Intel HEX checksum: the low byte of the negated sum of the record bytes. For
                // address 0 the bytes sum to 16 + 7 × 120 = 856, and (byte)-856 = 168, written as
                // A8.
                hex.Append(':').Append(string.Concat(record.Select(b => b.ToString("X2")))).Append(((byte)-record.Sum(b => b)).ToString("X2")).Append('\n');
            }
            string path = Path.GetTempFileName();
            // End-of-file record.
            File.WriteAllText(path, hex.Append(":00000001FF\n").ToString());
            return path;
        }

        /// <summary>Starts the view's update and waits until the view unlocks; returns its last message.</summary>
        private static string Update(string file, bool closeMidway = false)
        {
            UARTUpdateView view = new UARTUpdateView();
            Ui.Field<TextBox>(view, "_uiFilePath").Text = file;
            Ui.Click(view, "_uiStartButton_Click");
            // The close button is disabled while the update runs.
            Assert.False(Ui.Field<Button>(view, "_uiCloseButton").Enabled);
            if (closeMidway)
            {
                // Waits until the update has made progress, so the close request comes in
                // mid-transfer.
                Assert.True(Ui.WaitFor(() => Ui.Field<ProgressBar>(view, "_uiProgressBar").Value > 0, 30000));
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // Calls the private FormClosing handler as a user close. It must show a window,
                // which is closed, and it must cancel the close.
                Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => view.GetType().GetMethod("UARTUpdateView_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, closing })));
                Assert.True(closing.Cancel);
            }
            // The view is unlocked once the close button is enabled again, in success and in
            // failure alike, within 60 seconds.
            Assert.True(Ui.WaitFor(() => Ui.Field<Button>(view, "_uiCloseButton").Enabled, 60000));
            string message = Ui.Field<Label>(view, "_uiMessageLabel").Text;
            view.Dispose();
            return message;
        }

        [Fact]
        public void FirmwareUpdateEndsUnlockedInSuccessAndInFailure()
        {
            StandIn.Connect();
            ServiceManager.CommunicationService.Close();
            // 18884 bytes, large enough to get past the skipped head, unlike the 256-byte image
            // below.
            string firmware = HexFile(0x4000 + 2500);

            Assert.Equal(LocalText.GetInstance().GetAppText(AppTextDef.Dlg_Update_SuccessDownload), Update(firmware, true));
            // An image no longer than its skipped head fails inside the worker; the port is released for the next update.
            Assert.StartsWith(LocalText.GetInstance().GetAppText("DlgUARTUpdate_Fail") + " ", Update(HexFile(256)));
            Assert.Equal(LocalText.GetInstance().GetAppText(AppTextDef.Dlg_Update_SuccessDownload), Update(firmware));

            // Port 8 is expected to fail to open. Port 7 is restored afterwards for the other
            // tests in the collection.
            ServiceManager.ConfigService.SelectedPort = 8;
            Assert.StartsWith(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailOpenSerialPort"), Update(firmware));
            ServiceManager.ConfigService.SelectedPort = 7;
        }

        [Fact]
        public void AbnormalDataBackupWritesTheOutdoorUnitsRecordsToTheSheet()
        {
            StandIn.Connect();
            // The request goes to the selected control unit, so the test waits until that is the
            // outdoor unit 10.00.00.
            Assert.True(Ui.WaitFor(() => ServiceManager.ControlLayerService.SelectedControlUnit.Address.ToString() == "10.00.00"));
            OutdoorEepromHistoryService service = new OutdoorEepromHistoryService();
            string last = null;
            bool finished = false;
            // A progress value of -1 marks the end. Every other report carries its message in
            // UserState, and the last one is kept.
            service.ProgressChanged += (s, e) => { if (e.ProgressPercentage == -1) finished = true; else last = (string)e.UserState; };

            service.RequestAdbormalDataHistory(EepromHistoryOperation.RequestHistory);

            Assert.True(Ui.WaitFor(() => finished, 30000));
            // The sheet path follows " saved to ", which is 10 characters long.
            string sheet = last.Substring(last.IndexOf(" saved to ") + 10);
            string[] rows = File.ReadAllText(sheet, Encoding.Default).Split('\r').Where(r => r.Length > 0).ToArray();
            // Only the last three rows are checked: the outdoor unit's records.
            string[][] data = rows.Skip(rows.Length - 3).Select(r => r.Split('\t')).ToArray();
            Assert.Equal(new[] { "416", "410", "121" }, data.Select(r => r[2]));
            // Every row must hold 5 + 4 × 52 + 256 + 48 = 517 fields after the first column.
            Assert.All(data, r => Assert.Equal(5 + 4 * 52 + 256 + 48, r.Length - 1));
            Assert.True(File.Exists(Path.ChangeExtension(sheet, ".txt")) || Directory.GetFiles(Path.GetDirectoryName(sheet), "*.txt").Any());

            // A snapshot of each file name with its size, so both new files and rewritten files
            // show up as changes.
            Func<string[]> saved = () => Directory.GetFiles(Path.GetDirectoryName(sheet)).Select(f => f + " " + new FileInfo(f).Length).ToArray();
            string[] before = saved();
            finished = false;
            StandIn.Silence(true);
            try
            {
                service.RequestAdbormalDataHistory(EepromHistoryOperation.RequestHistory);
                Assert.True(Ui.WaitFor(() => finished, 30000));
            }
            finally
            {
                StandIn.Silence(false);
            }
            // A silenced unit ends with this message and leaves the folder exactly as it was.
            Assert.Equal("No answer from the outdoor unit", last);
            Assert.Equal(before, saved());
        }
    }
}

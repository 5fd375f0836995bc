/*
 * Drives the option-writing, data-file, address-input and address-change views against the units
 * reached through StandIn.Connect, then checks what the units report. Private handlers and fields
 * are reached by reflection or through the Ui and WindowTests helpers. Each invalid input is
 * expected to raise some form, which CloseWhenShown closes. The address tests share a helper that
 * pushes an address-change task and counts its prompts.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Service.EEPROM;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using TalbeNia.View;
using Xunit;

namespace TalbeNia.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, and these all share the same connected
    /// units.
    /// </summary>
    [Collection("StandIn")]
    public class OptionsTests
    {
        [Fact]
        public void OptionCodeWrittenThroughTheViewIsStoredInTheUnitsAndABadCodeIsRefused()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("20.00.00") != null && RoomTests.Unit("20.00.01") != null));
            IndoorOptionWritingView view = new IndoorOptionWritingView(UserInfo.None) { IsDirectComm = true };
            // The view is never shown here, so no click can raise the private checkbox handler; it
            // is called by reflection instead.
            view.GetType().GetMethod("_uiDirectCheckBox_CheckedChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new CheckBox(), System.EventArgs.Empty });
            foreach (ListViewItem item in view._uiDeviceListView.Items)
                item.Checked = ((NAddress)item.Tag).Address <= 1;

            // A three-character product code is incomplete, so Write is expected to show a message
            // form and not write.
            view._maskedTextBox_Product0.Text = "1A2";
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(view, "_uiWriteButton_Click")));

            // Joined with dashes these give 1A2B3-C4D5E-6F708-192A3, which both checked units must
            // report as their basic option.
            string[] code = { "1A2B3", "C4D5E", "6F708", "192A3" };
            view._maskedTextBox_Product0.Text = code[0];
            view._maskedTextBox_Product1.Text = code[1];
            view._maskedTextBox_Product2.Text = code[2];
            view._maskedTextBox_Product3.Text = code[3];
            view._maskedTextBox_Installation0.Text = "2A2B3";
            // Only the first group of the second installation code differs, so 20.00.01 is
            // expected to report 5A2B3-C4D5E-6F708-192A3 for it.
            view._maskedTextBox_Installation2_0.Text = "5A2B3";
            view._maskedTextBox_Installation1.Text = view._maskedTextBox_Installation2_1.Text = "C4D5E";
            view._maskedTextBox_Installation2.Text = view._maskedTextBox_Installation2_2.Text = "6F708";
            view._maskedTextBox_Installation3.Text = view._maskedTextBox_Installation2_3.Text = "192A3";
            int resets = 0;
            // Counts feedback messages reading Device Reset. One is expected for each checked
            // unit, so two in all.
            System.EventHandler<SystemFeedbackArgs> reset = (s, e) => { if (e.SystemMessage == "Device Reset") resets++; };
            ServiceManager.EEPROMWriteService.SystemFeedbackReceived += reset;
            Ui.Click(view, "_uiWriteButton_Click");

            string written = string.Join("-", code);
            Assert.True(Ui.WaitFor(() => RoomTests.Text("20.00.00", "STR_ad_option_basic") == written
                && RoomTests.Text("20.00.01", "STR_ad_option_basic") == written, 60000));
            Assert.True(Ui.WaitFor(() => RoomTests.Text("20.00.01", "STR_ad_option_install_2") == "5A2B3-C4D5E-6F708-192A3" && resets == 2, 60000));
            ServiceManager.EEPROMWriteService.SystemFeedbackReceived -= reset;
            // The unchecked unit must not have received the code.
            Assert.NotEqual(written, RoomTests.Text("20.00.02", "STR_ad_option_basic"));
            // The view is shown and then closed. After that, a cleared list cell must stay empty
            // for three seconds, which shows that the closed view no longer fills its list.
            view.Show();
            view.Close();
            ListViewItem.ListViewSubItem shown = view._uiDeviceListView.Items[0].SubItems["STR_ad_option_basic"];
            shown.Text = "";
            Assert.False(Ui.WaitFor(() => shown.Text != "", 3000));
            view.Dispose();
        }

        [Fact]
        public void EepromDataFileWrittenThroughTheViewIsStoredInTheOutdoorUnitAndAMalformedFileIsRefused()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("10.00.00") != null));
            EEPROMWriterView view = new EEPROMWriterView();
            string file = System.IO.Path.GetTempFileName();
            // ReadDataFile is private, so it is called by reflection with the temporary file's
            // path.
            System.Action read = () => view.GetType().GetMethod("ReadDataFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { file });
            // The semicolon line has the index x, which is not a number, so reading is expected to
            // show a message form.
            System.IO.File.WriteAllText(file, "header\n0\tMODEL\t12\tfirst\nx;CAPA;34\n");
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(read));

            // Tab and semicolon lines both parse. Index 4 following index 1 leaves a gap at 2 and
            // 3, which the list fills with two Empty rows, giving five rows.
            System.IO.File.WriteAllText(file, "header\n0\tMODEL\t12\tfirst\n1;CAPA;34;second\n4\tFAN\t5\tafter a gap\n");
            read();
            Assert.Equal(new[] { "MODEL", "CAPA", "Empty", "Empty", "FAN" }, Ui.Field<ListView>(view, "_uiItemList").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal("10.00.00", Ui.Field<ComboBox>(view, "_uiUnit").Text);
            view.Show();
            WindowTests.All(view).OfType<Button>().First(b => b.Text == LocalText.GetInstance().GetAppText("DlgIndoorOption_Writing")).PerformClick();
            Assert.True(Ui.WaitFor(() => Ui.Field<Label>(view, "_uiStatus").Text == "Download Success", 30000));

            // The expected CRC covers the five item values in order, with the two gap rows counted
            // as 0: 12, 34, 0, 0, 5.
            ushort crc = new Crc16Ccitt(InitialCrcValue.Zeros).ComputeChecksum(new byte[] { 12, 34, 0, 0, 5 });
            // Message 0x0616 of unit 10.00.00 is expected to hold the last three values followed
            // by the CRC, high byte first.
            var stored = ServiceManager.CommunicationService.NSend(NPacket.Create(new NAddress(0x10, 0, 0), NPacketType.WriteOrExecute, NDataType.Read, 0x0616, new byte[5]));
            Assert.Equal(new byte[] { 0, 0, 5, (byte)(crc >> 8), (byte)crc }, stored.ResponsePacket.MessageSetList[0].Structure);
            WindowTests.All(view).OfType<Button>().First(b => b.Text == "Reset").PerformClick();
            stored = ServiceManager.CommunicationService.NSend(NPacket.Create(new NAddress(0x10, 0, 0), NPacketType.Command, NDataType.Read, 0x8065, 0));
            Assert.Equal(1, stored.ResponsePacket.MessageSetList[0].MsgValue);
            view.Dispose();
            System.IO.File.Delete(file);
        }

        /// <summary>
        /// Pushes an address-change task for the unit at from and waits up to 30 s for
        /// AddressChangeFinished. Each prompt takes the next entry of choices, and the prompt count
        /// is returned. choices may be null only when no prompt is expected.
        /// </summary>
        private static int ChangeAddress(string from, int to, UserChoiceInException[] choices)
        {
            bool finished = false;
            int prompts = 0;
            var task = new AddressChangeTask { Destination = NAddress.Parse(from), AddressToChange = to };
            task.NotifyMessageSending += (s, e) => e.UserChoice = choices[prompts++];
            System.EventHandler done = (s, e) => finished = true;
            // The handler is added before the task is pushed, so a quick finish is not missed. It
            // is removed afterwards, so it does not count a later call's finish.
            ServiceManager.EEPROMWriteService.AddressChangeFinished += done;
            ServiceManager.EEPROMWriteService.PushTask(task);
            Assert.True(Ui.WaitFor(() => finished, 30000));
            ServiceManager.EEPROMWriteService.AddressChangeFinished -= done;
            return prompts;
        }

        [Fact]
        public void IndoorAddressDialogRefusesAListedAddressTypedInLowercase()
        {
            ListView units = new ListView();
            units.Items.Add(new ListViewItem(new[] { "20.00.0A", "0A" }));
            IndoorAddressInputDialog dialog = new IndoorAddressInputDialog(units);
            // The listed address is 0A in upper case. Typed in lower case it must still count as
            // taken: a message form appears and SetAddress stays null.
            Ui.Field<TextBox>(dialog, "textBox1").Text = "0a";
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(dialog, "_uiOKButton_Click")));
            Assert.Null(dialog.SetAddress);
            dialog.Dispose();
        }

        [Fact]
        public void McuPortDialogRefusesAnAddressWithoutItsPort()
        {
            MCUPortInputDialog dialog = new MCUPortInputDialog(3, 10);
            // Without a port the address is incomplete, so OK must be refused.
            Ui.Field<ComboBox>(dialog, "cb_McuPort").Text = "";
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(dialog, "_uiOKButton_Click")));
            Assert.Null(dialog.SetAddress);
            dialog.Dispose();
        }

        [Fact]
        public void AddressChangeMovesTheUnitAndASilentUnitAsksToRetryOrCancel()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("20.00.02") != null));
            AddressChangeView view = new AddressChangeView();
            view.Show();
            ListView units = Ui.Field<ListView>(view, "_uiUnitList");
            units.Items.Cast<ListViewItem>().First(i => i.Text == "20.00.02").Selected = true;
            // Handling the button click opens the input dialog. This timer answers that dialog
            // from the message loop as soon as it exists, typing 05 and pressing OK.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                IndoorAddressInputDialog input = Application.OpenForms.OfType<IndoorAddressInputDialog>().FirstOrDefault();
                if (input == null) return;
                timer.Stop();
                Ui.Field<TextBox>(input, "textBox1").Text = "05";
                Ui.Click(input, "_uiOKButton_Click");
            };
            timer.Start();
            WindowTests.All(view).OfType<Button>().First(b => b.Text == "Indoor Address").PerformClick();
            timer.Stop();
            Ui.WaitFor(() => units.Items.Cast<ListViewItem>().Any(i => i.Text == "20.00.05"), 30000);
            string[] listed = units.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            view.Close();
            Assert.Contains("20.00.05", listed);
            Assert.DoesNotContain("20.00.02", listed);
            Assert.Null(RoomTests.Unit("20.00.02"));
            // Moving the unit back to 02 must finish without a prompt, which restores 20.00.02 for
            // the other tests in the collection.
            Assert.Equal(0, ChangeAddress("20.00.05", 0x02, null));

            // No unit answers at 20.00.30, so the task prompts. Retry brings a second prompt and
            // Cancel ends the task, giving two.
            Assert.Equal(2, ChangeAddress("20.00.30", 0x06, new[] { UserChoiceInException.Retry, UserChoiceInException.Cancel }));
        }
    }
}

/*
 * Sends room-control, hardware-test and test-run settings to connected units through their dialogs
 * and views, then checks what the units report back. Unit, Value and Text find a unit in the
 * device unit service by its dotted address text and read one data entity.
 */
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Communicator.NASA;
using TalbeNia.Service;
using TalbeNia.Shared.NASA;
using TalbeNia.View;
using Xunit;

namespace TalbeNia.Tests
{
    [Collection("StandIn")]
    public class RoomTests
    {
        internal static DeviceUnit Unit(string address)
        {
            return ServiceManager.DeviceUnitService.DeviceUnits.FirstOrDefault(u => u.Address.ToString() == address);
        }

        internal static double Value(string address, string id)
        {
            DeviceUnit unit = Unit(address);
            // Returns NaN when the unit or entity is missing. NaN never equals a number, so a wait
            // such as Value(...) == 26 stays false until the data arrives.
            return unit != null && unit.DataEntities.ContainsKey(id) ? unit.DataEntities[id].NumericValue : double.NaN;
        }

        internal static string Text(string address, string id)
        {
            DeviceUnit unit = Unit(address);
            return unit != null && unit.DataEntities.ContainsKey(id) ? unit.DataEntities[id].TextValue : null;
        }

        [Fact]
        public void UnoccupiedRoomControlAppliedThroughTheDialogComesBackFromTheUnits()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => Unit("20.00.00") != null && Unit("20.00.01") != null));
            EmptyRoomControlDialog dialog = new EmptyRoomControlDialog();
            ListView units = Ui.Field<ListView>(dialog, "_uiDeviceListView");
            foreach (ListViewItem item in units.Items)
                item.Checked = ((NAddress)item.Tag).Address <= 1;
            Ui.Field<RadioButton>(dialog, "_uiRadioUsed").Checked = true;
            Ui.Field<ComboBox>(dialog, "_uiOperationComboBox").SelectedIndex = 1;
            Ui.Field<ComboBox>(dialog, "_uiFanSpeedComboBox").SelectedIndex = 2;
            TextBox temperature = Ui.Field<TextBox>(dialog, "_uiTempTextBox");

            // 40 and 2a are both refused with a message form, and only after that is 26 sent.
            temperature.Text = "40";
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(dialog, "_uiApplyButton_Click")));
            temperature.Text = "2a";
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(dialog, "_uiApplyButton_Click")));

            temperature.Text = "26";
            Ui.Click(dialog, "_uiApplyButton_Click");
            Assert.True(Ui.WaitFor(() => Value("20.00.00", "VAR_in_Empty_Room_Set_Temp") == 26 && Value("20.00.01", "VAR_in_Empty_Room_Set_Temp") == 26));
            // The dialog's list shows the reported 26 in the cell keyed by the entity name.
            Assert.Equal("26", units.CheckedItems[0].SubItems["VAR_in_Empty_Room_Set_Temp"].Text);
            Assert.Equal("Enable", Text("20.00.01", "ENUM_IN_EMPTY_ROOM_CONTROL_USED"));
            Assert.NotEqual(26, Value("20.00.02", "VAR_in_Empty_Room_Set_Temp"));
            dialog.Dispose();
        }

        [Fact]
        public void OccupiedRoomControlAppliedThroughTheDialogShowsInItsList()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => Unit("20.00.00") != null));
            EmptyRoomControlDialog dialog = new EmptyRoomControlDialog();
            // Occupied-room settings use the same dialog's controls that carry the _Enter suffix.
            ListView units = Ui.Field<ListView>(dialog, "_uiDeviceListView_Enter");
            foreach (ListViewItem item in units.Items)
                item.Checked = ((NAddress)item.Tag).Address == 0;
            Ui.Field<ComboBox>(dialog, "_uiOperationComboBox_Enter").SelectedIndex = 1;
            Ui.Field<ComboBox>(dialog, "_uiFanSpeedComboBox_Enter").SelectedIndex = 1;
            TextBox temperature = Ui.Field<TextBox>(dialog, "_uiTempTextBox_Enter");

            temperature.Text = "2a";
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(dialog, "_uiApplyButton_Enter_Click")));

            temperature.Text = "23";
            Ui.Click(dialog, "_uiApplyButton_Enter_Click");
            Assert.True(Ui.WaitFor(() => Value("20.00.00", "VAR_in_Enter_Room_Set_Temp") == 23));
            Assert.Equal("23", units.CheckedItems[0].SubItems["VAR_in_Enter_Room_Set_Temp"].Text);
            dialog.Dispose();
        }

        [Fact]
        public void HardwareTestShowsSuccessFromTheUnitAndFailureWithoutOne()
        {
            StandIn.Connect();
            HWTestView view = new HWTestView();
            Label response = Ui.Field<Label>(view, "_response");
            // With a connection the fan command reports Success even though the view has not been
            // shown.
            Ui.Click(view, "_uiApplyFan_Click");
            Assert.Equal("Success", response.Text);

            view.Show();
            Ui.Field<TextBox>(view, "_uiOutdoorEEVText").Text = "500";
            Ui.Click(view, "_uiApplyOutdoorEEV_Click");
            // Closing the view after 500 is written in the outdoor field is expected to leave the
            // unit's 0x8229 value at 32767.
            view.Close();
            Assert.True(Ui.WaitFor(() => view.IsDisposed));
            Assert.Equal(32767, ServiceManager.CommunicationService.NSend(NPacket.Create(new NAddress(0x10, 0, 0), NPacketType.Command, NDataType.Read, 0x8229, 0)).ResponsePacket.MessageSetList[0].MsgValue);
            view = new HWTestView();
            response = Ui.Field<Label>(view, "_response");

            // With communication closed, the same command must report a text starting with Fail.
            ServiceManager.CommunicationService.Close();
            Ui.Click(view, "_uiApplyFan_Click");
            Assert.StartsWith("Fail", response.Text);
            view.Dispose();
        }

        [Fact]
        public void TestRunResultTableShowsTheInspectionResultTheUnitsStateGives()
        {
            StandIn.Connect();
            var table = ServiceManager.ReportDataService.TestRunResultDataSet.TestRunResultTable;
            // Rows are found by check name and columns by unit address. The result is null until
            // both exist, so the first wait also covers the table filling.
            System.Func<string> eevClose = () => table.Columns.Contains("10.00.00") && table.Rows.Find("AutoCheck_IndoorEevClose") != null
                ? table.Rows.Find("AutoCheck_IndoorEevClose")["10.00.00"] as string : null;
            // Writes message 0x4217 of unit 20.00.01 and requires the write to succeed.
            System.Action<int> indoorEev = value => Assert.Equal(CrpState.Success, ServiceManager.CommunicationService.NSend(
                NPacket.Create(new NAddress(0x20, 0, 1), NPacketType.Command, NDataType.Write, 0x4217, value)).State);
            Assert.True(Ui.WaitFor(() => eevClose() == "OK"));

            // Writing 3500 must turn the check to NG, and writing 350 must turn it back to OK.
            indoorEev(3500);
            Assert.True(Ui.WaitFor(() => eevClose() == "NG"));
            indoorEev(350);
            Assert.True(Ui.WaitFor(() => eevClose() == "OK"));
        }
    }
}

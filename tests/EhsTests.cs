/*
 * Drives the EHS upload dialog and the authentication dialog through the Ui reflection helpers,
 * while connected over the StandIn link. Upload builds the dialog for the low-temperature install
 * event and selects the unit 21.00.16. It then points the dialog's private FileName at a workbook
 * in the test data folder and clicks upload. The tests check the written values through the
 * entities of unit 21.00.10 and count the response message sets it sends. StandIn is silenced to
 * force a send that gets no answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Controller;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using TalbeNia.View;
using Xunit;

namespace TalbeNia.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, so these tests don't overlap with the
    /// others that share the StandIn link and ServiceManager state.
    /// </summary>
    [Collection("StandIn")]
    public class EhsTests
    {
        private static EHSUploadDialog Upload(string workbook = "ehs.xlsx")
        {
            EHSUploadDialog dialog = new EHSUploadDialog(EHSEvents.EHSLowTempInstall);
            ComboBox units = Ui.Field<ComboBox>(dialog, "cmbbx_EHSDeviceUnits");
            // If no item has that text, FindIndex gives -1 and the combo box is left with nothing
            // selected.
            units.SelectedIndex = units.Items.Cast<ComboboxItem>().ToList().FindIndex(i => i.Text == "21.00.16");
            // The private field is set directly, so the click uploads the named workbook from the
            // test data folder.
            dialog.GetType().GetField("FileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(dialog, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", workbook));
            Ui.Click(dialog, "btn_Upload_Click");
            return dialog;
        }

        [Fact]
        public void WorkbookValuesUploadScaledToTheUnitAndAFailedSendIsNoSuccess()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => RoomTests.Unit("10.00.00") != null && RoomTests.Text("21.00.10", "VAR_in_model_information") != null));
            int answered = 0;
            // Adds the number of message sets in each response from 21.00.10, so the count grows
            // by one per value the unit answers.
            ServiceManager.CommunicationService.Communicator.NasaPacketReceived += (s, e) =>
                answered += e.Packet.Command.PacketType == NPacketType.Response && e.Packet.Sa.ToString() == "21.00.10" ? e.Packet.MessageSetList.Count : 0;

            Assert.True(Upload().IsSuccess);
            Assert.True(Ui.WaitFor(() => RoomTests.Value("21.00.10", "VAR_IN_FSV_WATER_OUT_UPPER") == 45.5));
            Assert.Equal(18, RoomTests.Value("21.00.10", "VAR_IN_FSV_ROOM_LOWER"));
            // Four answers in total means each of the four workbook values went out exactly once.
            Assert.True(Ui.WaitFor(() => answered == 4), "each of the four values is sent once, not " + answered);

            // A sheet with fewer rows than the frame has values: the rows there are uploaded, the rest are left.
            Assert.True(Upload("ehs-short.xlsx").IsSuccess);
            Assert.True(Ui.WaitFor(() => RoomTests.Value("21.00.10", "VAR_IN_FSV_WATER_OUT_LOWER") == 28));
            Assert.Equal(50, RoomTests.Value("21.00.10", "VAR_IN_FSV_WATER_OUT_UPPER"));
            Assert.Equal(25.5, RoomTests.Value("21.00.10", "VAR_IN_FSV_ROOM_UPPER"));

            // The unit is silenced inside try/finally, so later tests get an answering unit even
            // when this assert fails.
            StandIn.Silence(true);
            try
            {
                // With no answer the upload has to report failure instead of success.
                Assert.False(Upload().IsSuccess);
            }
            finally
            {
                StandIn.Silence(false);
            }
        }

        [Fact]
        public void TheUploadOpensWithAnEmptyListWhenNoUnitIsOfTheType()
        {
            StandIn.Connect();
            Assert.True(Ui.WaitFor(() => RoomTests.Text("21.00.10", "VAR_in_model_information") != null));

            EHSUploadDialog dialog = new EHSUploadDialog(EHSEvents.EHSMonoInstall);

            // No unit of the mono type is on the link, so the dialog fills no entries.
            Assert.Empty(Ui.Field<ComboBox>(dialog, "cmbbx_EHSDeviceUnits").Items);
            dialog.Dispose();
        }

        [Fact]
        public void AWrongAuthenticationKeyIsRefusedAndNothingIsStored()
        {
            AuthenticateUserDialog dialog = new AuthenticateUserDialog();
            Ui.Field<Control>(dialog, "TextEditor_AuthenKey").Text = "WRONG";

            // Clicking OK with a wrong key must show a window, which CloseWhenShown closes and
            // returns.
            Assert.NotNull(WindowTests.CloseWhenShown<Form>(() => Ui.Click(dialog, "ultraButtonOK_Click")));

            // The refused key is cleared, the dialog doesn't close with OK, and no user level is
            // stored.
            Assert.Equal("", Ui.Field<Control>(dialog, "TextEditor_AuthenKey").Text);
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(UserInfo.None, Program.ReadUserLevel());
        }
    }
}

using System;
using System.IO;
using TalbeNia.Communicator;
using TalbeNia.Communicator.NASA;
using TalbeNia.Shared.NASA;
using Xunit;

namespace TalbeNia.Tests
{
    /// <summary>The program's serial communicator against the stand-in unit over a pty pair.</summary>
    [Collection("StandIn")]
    public class UnitStandInTests
    {
        [Fact]
        public void SerialCommunicatorGetsTheUnitsReplyAndNoneFromAMissingUnit()
        {
            Ui.Install();
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = StandIn.Folder;
            var comm = new SerialCommunicator(9600, 7);
            try
            {
                Assert.True(comm.Open(), "COM7 did not open: is ptyioctl.so preloaded?");

                var write = new Crp(NPacket.Create(new NAddress(0x20, 0, 1), NPacketType.Command, NDataType.Enum, 0x40BD, 1));
                comm.Send(write);
                Assert.True(Ui.WaitFor(() => write.TransactionFinishWaitHandle.WaitOne(0), 5000));
                Assert.Equal(CrpState.Responded, write.Result.State);
                Assert.Equal("20.00.01", write.Result.ResponsePacket.Sa.ToString());
                Assert.Equal(1, write.Result.ResponsePacket.MessageSetList[0].MsgValue);

                var read = new Crp(NPacket.Create(new NAddress(0x20, 0, 1), NPacketType.Command, NDataType.Read, 0x40BD, 0));
                comm.Send(read);
                Assert.True(Ui.WaitFor(() => read.TransactionFinishWaitHandle.WaitOne(0), 5000));
                Assert.Equal(1, read.Result.ResponsePacket.MessageSetList[0].MsgValue);

                var lost = new Crp(NPacket.Create(new NAddress(0x20, 0, 0x30), NPacketType.Command, NDataType.Enum, 0x40BD, 1));
                comm.Send(lost);
                Assert.True(Ui.WaitFor(() => lost.TransactionFinishWaitHandle.WaitOne(0)));
                Assert.Equal(CrpState.Failed, lost.Result.State);
            }
            finally
            {
                comm.Close();
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}

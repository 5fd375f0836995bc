/*
 * Flashes new firmware to a device over the selected serial port and reports each step as
 * SystemFeedbackArgs. Update stores the hex file path and runs UpdateProc on a BackgroundWorker.
 * UpdateProc pings the device at 9600 baud, checks its reset type, switches it to update mode and
 * reopens the port at 115200. It then converts the hex file to binary, sends the image in
 * 1024-byte segments, sends a CRC and, if accepted, a reset. Progress reaches listeners through
 * ProgressChanged, and a final DownloadCompleted message is raised when the worker ends.
 * GetDeviceModel, UpdateProc and Reset share one communicator field.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Threading;
using TalbeNia.Shared;
using TalbeNia.Communicator;
using TalbeNia.Communicator.NASA;
using TalbeNia.Shared.NASA;
using TalbeNia.Shared.ARIC;
using TalbeNia.Shared.IO;
using Utility;

namespace TalbeNia.Service
{
    public class UARTUpdateService
    {
        private const int APP_DATA_OFFSET = 0x4000;
        private const int DATA_PAYLOAD_SIZE = 1024;

        private SerialCommunicator _communicator;
        private BackgroundWorker _updateWorker;
        private Crc16Ccitt _crcCalculator;
        private string _filePath;

        public event EventHandler<SystemFeedbackArgs> SystemFeedbackReceived;

        public UARTUpdateService()
        {
            _updateWorker = new BackgroundWorker();
            _crcCalculator = new Crc16Ccitt(InitialCrcValue.Zeros);
            _updateWorker.WorkerSupportsCancellation = true;
            _updateWorker.DoWork += new DoWorkEventHandler(UpdateProc);
            // Shared by both handlers below: ProgressChanged stores each report here so the
            // completion handler can repeat the last message and its progress.
            SystemFeedbackArgs lastFeedback = null;
            _updateWorker.ProgressChanged += (sender, e) =>
            {
                lastFeedback = e.UserState as SystemFeedbackArgs;
                if (this.SystemFeedbackReceived != null)
                {
                    this.SystemFeedbackReceived(this, e.UserState as SystemFeedbackArgs);
                }
            };
            // However the update ends, its last message goes out again as DownloadCompleted,
            // which unlocks the view.
            _updateWorker.RunWorkerCompleted += (sender, e) =>
            {
                // An exception thrown in UpdateProc arrives as e.Error and takes precedence over
                // the last report. With no error and no report the message is empty, and progress
                // falls back to 0 in both of those cases.
                string message = e.Error != null ? LocalText.GetInstance().GetAppText("DlgUARTUpdate_Fail") + " " + e.Error.Message
                    : lastFeedback != null ? lastFeedback.SystemMessage : string.Empty;
                if (this.SystemFeedbackReceived != null)
                {
                    this.SystemFeedbackReceived(this, new SystemFeedbackArgs(message, SystemFeedbackContext.DownloadCompleted, null, e.Error == null && lastFeedback != null ? lastFeedback.Progress : 0));
                }
            };
            _updateWorker.WorkerReportsProgress = true;
        }

        #region Public Methods

        /// <summary>
        /// Stores the path for UpdateProc before starting it; RunWorkerAsync throws
        /// InvalidOperationException if an update is still running.
        /// </summary>
        public void Update(string filePath)
        {          
            _filePath = filePath;
            _updateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Opens a new 9600-baud communicator and asks once for the model, waiting for the
        /// transaction to finish. Returns "error" if the port will not open, and an empty string on
        /// timeout or on a reply without message sets. Otherwise it returns the first message set's
        /// value as text. The port is left open; Reset closes it.
        /// </summary>
        public string GetDeviceModel()
        {
            NAddress target = NAddress.SelfBroadCast;
            string deviceModel = string.Empty;

            // Read Software Version Only
            _communicator = new SerialCommunicator(9600, ServiceManager.ConfigService.SelectedPort);
            if (!_communicator.Open())
            {
                _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailOpenSerialPort") + ServiceManager.ConfigService.SelectedPort.ToString(), SystemFeedbackContext.Alert));
                deviceModel = "error";
            }
            else
            {
                // count is always 0 here, so the request always goes to AllBroadCast.
                int count = 0;
                if (count % 2 == 0)
                {
                    target = NAddress.AllBroadCast;
                }
                else
                {
                    target = NAddress.SelfBroadCast;
                }
                NPacket packet = NPacket.Create(target, NPacketType.COMMAND, NDataType.NONE, (ushort)DV_MessageDef.MSG_MODEL, 0);
                packet.TimeOut = 150; // need long timeout
                packet.SkipPreamble = true;
                Crp msg = new Crp(packet);
                _communicator.Send(msg);
                msg.TransactionFinishWaitHandle.WaitOne();

                if (msg.Result.State == CrpState.TimeOut)
                {
                    deviceModel = "";
                }
                else
                {
                    if (msg.Result.ResponsePacket.MessageSetList.Count > 0)
                    {
                        var message = msg.Result.ResponsePacket.MessageSetList[0];
                        deviceModel = message.MsgValue.ToString();
                    }
                }
            }
            return deviceModel;
        }

        /// <summary>
        /// Closes whichever communicator GetDeviceModel or UpdateProc last created; does nothing if
        /// neither has run.
        /// </summary>
        public void Reset()
        {
            if (_communicator != null)
            {
                _communicator.Close();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on the worker thread, and every report goes out through the worker's
        /// ProgressChanged. Any break ends the loop and the method, after which RunWorkerCompleted
        /// repeats the last report.
        /// </summary>
        private void UpdateProc(object sender, DoWorkEventArgs e)
        {
            NAddress target = NAddress.SelfBroadCast;

            if (System.Threading.Thread.CurrentThread.Name == null) System.Threading.Thread.CurrentThread.Name = "UART update Proc";

            _communicator = new SerialCommunicator(9600, ServiceManager.ConfigService.SelectedPort);
            if (!_communicator.Open())
            {
                _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailOpenSerialPort") + ServiceManager.ConfigService.SelectedPort.ToString(), SystemFeedbackContext.Alert));
            }
            else
            {
                // Each timed-out ping raises count. Even counts address AllBroadCast and odd ones
                // SelfBroadCast, so attempts alternate, starting with AllBroadCast. The loop gives
                // up once count passes 50, that is after 51 timeouts in a row.
                int count = 0;
                while (true)
                {
                    if (count % 2 == 0)
                    {
                        target = NAddress.AllBroadCast;
                    }
                    else
                    {
                        target = NAddress.SelfBroadCast;
                    }
                    NPacket packet = NPacket.Create(target, NPacketType.REPORT, NDataType.COMM, (ushort)DV_MessageDef.MSG_ACK_RESPONSIVENESS, 0);
                    packet.TimeOut = 150; // need long timeout
                    packet.SkipPreamble = true;
                    Crp msg = new Crp(packet);
                    _communicator.Send(msg);
                    msg.TransactionFinishWaitHandle.WaitOne();

                    if (msg.Result.State == CrpState.TimeOut)
                    {
                        _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_WaitReplyPCB"), SystemFeedbackContext.Message));
                        count++;
                        if (count>50)
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_Fail"), SystemFeedbackContext.Alert));
                            break;
                        }
                        continue;
                    }
                    else // initial reply
                    {
                        _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_DownloadStart"), SystemFeedbackContext.Message));
                        #region [ ChangeMode ]
                        target = NAddress.SelfBroadCast; // need same transaction tag use the same target address
                        ResetType type;
                        // The device must report SystemResetEraseData both before the mode change
                        // and again after the port is reopened; any other type, or no valid reply,
                        // stops the update with an alert.
                        if (TryReadDownloadMode(target, out type))
                        {
                            if (type != ResetType.SystemResetEraseData)
                            {
                                _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailModeChange"), SystemFeedbackContext.Alert));
                                break;
                            }
                        }
                        else
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailNoAck"), SystemFeedbackContext.Alert));
                            break;
                        }

                        // Asks the device to enter update mode with value 2 and a 1000 ms timeout;
                        // confirmation comes from the reset-type read at the new speed.
                        NPacket downloadPacket = NPacket.Create(target, NPacketType.REPORT, NDataType.COMM, (ushort)DV_MessageDef.MSG_CHANGE_2_UPDATE_MODE, 2);
                        downloadPacket.TimeOut = 1000;
                        downloadPacket.SkipPreamble = true;
                        msg = new Crp(downloadPacket);
                        _communicator.Send(msg);
                        msg.TransactionFinishWaitHandle.WaitOne();

                        // The port is reopened at 115200 baud for the rest of the transfer, and
                        // every later call, including TryReadDownloadMode, uses this new
                        // communicator.
                        _communicator.Close();
                        _communicator = new SerialCommunicator(115200, ServiceManager.ConfigService.SelectedPort);
                        if (!_communicator.Open())
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailOpenSerialPort") + ServiceManager.ConfigService.SelectedPort.ToString(), SystemFeedbackContext.Alert));
                        }
                        if (TryReadDownloadMode(target, out type))
                        {
                            if (type != ResetType.SystemResetEraseData)
                            {
                                _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailModeChange"), SystemFeedbackContext.Alert));
                                break;
                            }
                        }
                        else
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailNoAck"), SystemFeedbackContext.Alert));
                            break;
                        }

                        #endregion

                        #region [ downloadFile:  Hex to Bin - conversion  ]

                        _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText(TalbeNia.Shared.AppTextDef.Dlg_Update_HexConvert), SystemFeedbackContext.Message, null, 5));

                        // HexToBin works through its static downloadFile. It is set to the hex
                        // path before Hex2BinIntel and read back afterwards as the binary path, so
                        // these steps must stay in this order.
                        TalbeNia.Shared.IO.HexToBin.downloadFile = _filePath;
                        TalbeNia.Shared.IO.HexToBin.Hex2BinIntel();
                        _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_CompleteHexConvert"), SystemFeedbackContext.Message, null, 10));

                        _filePath = HexToBin.downloadFile; // To excute binary file

                        #endregion

                        #region [ Send data with binary file ]

                        // Segment count rounds up: a 2500-byte image gives 2 full segments plus
                        // remainder 452, so totalSegment is 3.
                        byte[] dataBuffer = GetDataBuffer(_filePath);
                        int remainder = dataBuffer.Length % DATA_PAYLOAD_SIZE;
                        int totalSegment = dataBuffer.Length / DATA_PAYLOAD_SIZE;
                        if (remainder != 0)
                        {
                            totalSegment++;
                        }

                        for (int i = 0; i < totalSegment; i++)
                        {
                            // make message for update data
                            NMessageSet dataMsg = new NMessageSet((ushort)DV_MessageDef.MSG_DOWNLOAD_DATA);
                            // The result of each segment send is not looked at; whether the image
                            // arrived intact is decided by the CRC check after the loop.
                            dataMsg.Structure = GenerateDataMsg(i, DATA_PAYLOAD_SIZE, dataBuffer);

                            NPacket updatePacket = NPacket.Create(target, NPacketType.REPORT, NDataType.STRUCT, dataMsg);
                            updatePacket.SkipPreamble = true;
                            updatePacket.Command.IsTryOnce = true;
                            updatePacket.TimeOut = 50;
                            msg = new Crp(updatePacket);
                            _communicator.Send(msg);
                            msg.TransactionFinishWaitHandle.WaitOne();

                            // Maps segments onto 10 and up, with integer division done first. With
                            // totalSegment 3, i = 1 gives 100/3 = 33, and 33 * 0.9 = 29.7,
                            // truncated to 29, so progress is 39. The cap keeps the loop at or
                            // below 95, leaving the rest for the CRC and reset steps.
                            int progress = 10 + (int)((i * 100 / totalSegment) * 0.9);
                            if (progress >= 95)
                            {
                                progress = 95;
                            }
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_Downloading"), SystemFeedbackContext.Message, null, progress));
                        }
                        #endregion

                        #region [ Download Complete -> CRC check ]

                        // The CRC-16-CCITT, seeded with zeros, covers only the bytes after the
                        // 0x4000 offset, the same bytes that were sent.
                        int crcValue = _crcCalculator.ComputeChecksum(dataBuffer);

                        NPacket crcPacket = NPacket.Create(target, NPacketType.REPORT, NDataType.COMM, (ushort)DV_MessageDef.MSG_CHECK_2_UPDATE_CRC, crcValue);
                        crcPacket.SkipPreamble = true;
                        msg = new Crp(crcPacket);
                        _communicator.Send(msg);
                        msg.TransactionFinishWaitHandle.WaitOne();

                        // Success needs a reply whose first message set has value 1. A timeout or
                        // an empty list means no CRC acknowledgement, and any other value means a
                        // CRC mismatch.
                        if (msg.Result.State == CrpState.TimeOut || msg.Result.ResponsePacket.MessageSetList == null || msg.Result.ResponsePacket.MessageSetList.Count == 0)
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_FailNoCRCAck"), SystemFeedbackContext.Alert));
                        }
                        else if (msg.Result.ResponsePacket.MessageSetList[0].MsgValue != 1)
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_CRCError"), SystemFeedbackContext.Alert));
                        }
                        else
                        {
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText(TalbeNia.Shared.AppTextDef.Dlg_Update_ConfirmCRC), SystemFeedbackContext.Message, null, 95));
                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText("DlgUARTUpdate_ResetDevice"), SystemFeedbackContext.Message, null, 97));
                            // The reset is sent once. The success report after it is the last
                            // report, so RunWorkerCompleted repeats it with progress 100.
                            NPacket resetPacket = NPacket.Create(target, NPacketType.REPORT, NDataType.STRUCT, (ushort)DV_MessageDef.MSG_RESET, 2);
                            resetPacket.Command.IsTryOnce = true;
                            resetPacket.SkipPreamble = true;
                            msg = new Crp(resetPacket);
                            _communicator.Send(msg);
                            msg.TransactionFinishWaitHandle.WaitOne();

                            _updateWorker.ReportProgress(0, new SystemFeedbackArgs(LocalText.GetInstance().GetAppText(TalbeNia.Shared.AppTextDef.Dlg_Update_SuccessDownload), SystemFeedbackContext.Alert, null, 100));
                        }
                        #endregion
                    }
                    // Reached after the first answered ping whatever the transfer's outcome, so
                    // the device is flashed at most once per Update call.
                    break;
                }
            }
        }

        /// <summary>
        /// Sends MSG_READ_RESET_TYPE with a 1000 ms timeout and waits. Returns false on timeout, on
        /// a reply without exactly one message set, or when that set is for another message number.
        /// Otherwise the set's value is cast to ResetType. resetType stays Undefined whenever false
        /// is returned.
        /// </summary>
        private bool TryReadDownloadMode(NAddress target, out ResetType resetType)
        {
            resetType = ResetType.Undefined;

            NPacket resetPacket = NPacket.Create(target, NPacketType.REPORT, NDataType.NONE, (ushort)DV_MessageDef.MSG_READ_RESET_TYPE, 0);
            resetPacket.TimeOut = 1000;
            resetPacket.SkipPreamble = true;
            Crp msg = new Crp(resetPacket);
            _communicator.Send(msg);
            msg.TransactionFinishWaitHandle.WaitOne();

            if (msg.Result.State == CrpState.TimeOut)
            {
                return false;
            }
            else
            {
                if (msg.Result.ResponsePacket.MessageSetList == null || msg.Result.ResponsePacket.MessageSetList.Count != 1)
                {
                    return false;
                }
                if (msg.Result.ResponsePacket.MessageSetList[0].MessageNumber != (ushort)DV_MessageDef.MSG_READ_RESET_TYPE)
                {
                    return false;
                }

                resetType = (ResetType)msg.Result.ResponsePacket.MessageSetList[0].MsgValue;
                return true;
            }


        }

        /// <summary>
        /// Drops the first APP_DATA_OFFSET (16384) bytes of the binary file, so a 20000-byte file
        /// yields 3616 bytes. A file shorter than the offset gives a negative array length and the
        /// allocation throws, which ends the worker with e.Error.
        /// </summary>
        private byte[] GetDataBuffer(string filePath)
        {
            byte[] backupBuffer = System.IO.File.ReadAllBytes(filePath);
            byte[] dataBuffer = new byte[backupBuffer.Length - APP_DATA_OFFSET];
            System.Buffer.BlockCopy(backupBuffer, APP_DATA_OFFSET, dataBuffer, 0, dataBuffer.Length);
            return dataBuffer;
        }

        /// <summary>
        /// Cuts segment number segment out of data, and the last segment may be shorter. With 2500
        /// bytes and size 1024, segment 2 starts at 2048 and holds 452 bytes.
        /// </summary>
        private byte[] GenerateDataMsg(int segment, int defaultSegmentSize, byte[] data)
        {
            int totalOffset = segment * defaultSegmentSize;

            int payloadSize;
            if ((data.Length - totalOffset) < defaultSegmentSize)
            {
                payloadSize = (data.Length - totalOffset);
            }
            else
            {
                payloadSize = defaultSegmentSize;
            }


            byte[] buffer = new byte[payloadSize];
            Buffer.BlockCopy(data, segment * defaultSegmentSize, buffer, 0, payloadSize);

            return buffer;
        }
        #endregion
    }
}

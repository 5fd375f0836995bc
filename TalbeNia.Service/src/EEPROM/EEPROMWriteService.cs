/*
 * Queues EEPROM downloads and device address changes and runs them one at a time on a
 * BackgroundWorker, sending each NPacket through ServiceManager.CommunicationService. The first
 * PushTask creates the queue and starts the worker. TaskQueueProc then polls the queue, dispatches
 * each task to the matching RunWriteTask overload and reports results through ReportProgress.
 * TaskQueueProcNotify turns those reports into SystemFeedbackReceived, AddressChangeFinished or a
 * prompt to the user. The progress percentage acts as a message kind: 0 is download feedback, 1
 * asks the user, and 2 ends an address change. OpenDataFile is separate from the queue; it turns a
 * tab-separated text stream into an indexed list of EEPROMDataItem rows.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.ComponentModel;
using System.Threading;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Ports;
using System.Data.SqlClient;

using TalbeNia.Shared;
using TalbeNia.Communicator.NASA;
using TalbeNia.Shared.NASA;
using TalbeNia.Shared.IO;

namespace TalbeNia.Service.EEPROM
{
    public class EEPROMWriteService
    {
        #region Fields (17) 

        /// <summary>
        /// Payload bytes carried by each 0x0615 data packet. GenerateDataMsg adds a 3-byte header,
        /// so every data packet is 35 bytes long.
        /// </summary>
        private const int OPTION_SEGEMENT_SIZE = 32;
        /// <summary>
        /// Shared by all instances and computed with a zero initial value. The same checksum is
        /// sent before the data and compared with the unit's answer after it.
        /// </summary>
        private static Crc16Ccitt _crcCalculator = new Crc16Ccitt(InitialCrcValue.Zeros);
        /// <summary>
        /// The worker loop in TaskQueueProc keeps running while this stays false.
        /// </summary>
        private bool _isDisposing = false;
        /// <summary>
        /// Created by Initialize together with the queue. Its ProgressChanged handler is the only
        /// path from the worker thread back to subscribers.
        /// </summary>
        private BackgroundWorker _queueWorkerThread;
        /// <summary>
        /// Null until the first PushTask. Enqueue and Dequeue go through Queue.Synchronized
        /// wrappers, while Count is read directly by the worker.
        /// </summary>
        private Queue _taskQueue;
        /// <summary>
        /// Backing delegate for SystemFeedbackReceived, invoked only from TaskQueueProcNotify.
        /// </summary>
        private event EventHandler<SystemFeedbackArgs> _systemFeedbackReceived;
        /// <summary>
        /// Backing delegate for AddressChangeFinished, invoked only when a report arrives with
        /// percentage 2.
        /// </summary>
        private event EventHandler _addressChangeFinished;
        int count = 0;
        #endregion Fields 

        #region Events (3) 

        // Events (3) 

        public event EventHandler<SystemFeedbackArgs> SystemFeedbackReceived {
            // Subscribes without a lock. The current delegate is read, combined with the new
            // handler, and swapped in by CompareExchange only if the field is unchanged. If
            // another thread changed it in between, the returned value differs and the loop
            // retries with the fresh delegate.
            add {
                EventHandler<SystemFeedbackArgs> oldHandler;
                EventHandler<SystemFeedbackArgs> assumed;

                do
                {
                    oldHandler = _systemFeedbackReceived;
                    EventHandler<SystemFeedbackArgs> newHandler = (EventHandler<SystemFeedbackArgs>)Delegate.Combine(oldHandler, value);
                    assumed = System.Threading.Interlocked.CompareExchange(ref _systemFeedbackReceived, newHandler, oldHandler);
                } while (assumed != oldHandler);
            }
            // Same compare-and-swap loop as add, using Delegate.Remove. Removing a handler that
            // was never added leaves the delegate as it was.
            remove {
                EventHandler<SystemFeedbackArgs> oldHandler;
                EventHandler<SystemFeedbackArgs> assumed;

                do
                {
                    oldHandler = _systemFeedbackReceived;
                    EventHandler<SystemFeedbackArgs> newHandler = (EventHandler<SystemFeedbackArgs>)Delegate.Remove(oldHandler, value);
                    assumed = System.Threading.Interlocked.CompareExchange(ref _systemFeedbackReceived, newHandler, oldHandler);
                } while (assumed != oldHandler);
            }
        }

        /// <summary>
        /// Reads the whole stream from its start, whatever its current position. Lines are ignored
        /// until one whose first tab field converts to 0. From that row on, every line becomes an
        /// item, and gaps in the index are filled with placeholder rows. For example, rows indexed
        /// 0, 1 and 4 give five items: 0, 1, Empty 2, Empty 3 and 4. A row whose index is lower
        /// than the expected one adds no filler and is appended where it appears.
        /// </summary>
        public ReadOnlyCollection<EEPROMDataItem> OpenDataFile(Stream stream)
        {
            List<EEPROMDataItem> data = new List<EEPROMDataItem>();


            StreamReader reader = new StreamReader(stream);
            data.Clear();
            char[] separators = "\t;".ToCharArray();
            string[] line = null;
            // Rewinds the underlying stream so reading starts at its first byte; the stream must
            // therefore support seeking.
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            while (!reader.EndOfStream)
            {
                // The search for the first row splits on tabs only and keeps every field.
                line = reader.ReadLine().Split('\t');
                int i;
                try
                {

                    // A non-numeric or empty first field raises FormatException, which is caught
                    // here and mapped to -1 so the line is skipped.
                    i = Convert.ToInt32(line[0]);
                }
                catch (Exception)
                {
                    i = -1;
                }

                // Only a row with index 0 starts the table. Other numbered rows before it are
                // ignored, and once the inner loop reaches the end of the stream the outer loop
                // ends as well.
                if (i == 0)
                {
                    EEPROMDataItem item = EEPROMDataItem.Parse(line);
                    data.Add(item);
                    // i holds the index expected on the next row.
                    i++;
                    while (!reader.EndOfStream)
                    {


                        // The count of 4 caps a row at four fields; any later tabs or semicolons
                        // stay inside the last field.
                        line = reader.ReadLine().Split(separators, 4);
                        // A blank line is skipped; a non-numeric index here throws out of the
                        // method, unlike the first-row check.
                        if (line[0].Trim().Length == 0) continue;
                        int j = Convert.ToInt32(line[0]);
                        if (i != j)//非连续内存地址
                        {
                            // For example, if i is 2 and j is 5, this adds placeholder rows 2, 3
                            // and 4 before row 5.
                            for (int k = i; k < j; k++)
                            {
                                data.Add(EEPROMDataItem.Parse(new String[] { k.ToString(), "Empty", "0", "Empty" }));
                            }
                        }
                        data.Add(EEPROMDataItem.Parse(line));
                        // Expecting j + 1 next means a duplicate or lower index resets the
                        // expectation instead of being rejected.
                        i = j + 1;
                    }
                }
            }
            Debug.WriteLine("EEPROM Data Index: " + data.Count);
            return data.AsReadOnly();
        }

        public event EventHandler AddressChangeFinished {
            // Lock-free subscribe using the same compare-and-swap loop as SystemFeedbackReceived.
            add {
                EventHandler oldHandler;
                EventHandler assumed;

                do
                {
                    oldHandler = _addressChangeFinished;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    assumed = System.Threading.Interlocked.CompareExchange(ref _addressChangeFinished, newHandler, oldHandler);
                } while (assumed != oldHandler);
            }
            // Lock-free unsubscribe using the same compare-and-swap loop.
            remove {
                EventHandler oldHandler;
                EventHandler assumed;

                do
                {
                    oldHandler = _addressChangeFinished;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    assumed = System.Threading.Interlocked.CompareExchange(ref _addressChangeFinished, newHandler, oldHandler);
                } while (assumed != oldHandler);
            }
        }

        /// <summary>
        /// The first call creates the queue and starts the worker. Download tasks share one queue
        /// with address-change tasks, so both kinds run strictly in the order they were pushed.
        /// </summary>
        public void PushTask(EEPROMWriteTask task)
        {
            if (_taskQueue == null)
            {
                Initialize();
            }
            Queue.Synchronized(_taskQueue).Enqueue(task);
        }
        #endregion Events 

        #region Methods (12) 

        // Public Methods (3) 

        public EEPROMWriteService()
        {

        }


        /// <summary>
        /// WorkerReportsProgress must be true, or every ReportProgress call in the worker throws
        /// InvalidOperationException. DoWork runs TaskQueueProc on a thread-pool thread.
        /// ProgressChanged is raised through the synchronization context captured by
        /// RunWorkerAsync.
        /// </summary>
        private void Initialize()
        {
            _taskQueue = new Queue();
            _queueWorkerThread = new BackgroundWorker();
            _queueWorkerThread.DoWork += new DoWorkEventHandler(TaskQueueProc);
            _queueWorkerThread.ProgressChanged += new ProgressChangedEventHandler(TaskQueueProcNotify);
            _queueWorkerThread.WorkerReportsProgress = true;
            _queueWorkerThread.RunWorkerAsync();
        }

        /// <summary>
        /// Every report is forwarded as SystemFeedbackReceived. Address-change reports carry the
        /// task itself as UserState, so the as cast gives subscribers null arguments for them.
        /// Percentage 2 comes from a cancelled, finished or failed address change. Percentage 1
        /// carries a task waiting for the user's choice.
        /// </summary>
        private void TaskQueueProcNotify(object sender, ProgressChangedEventArgs e)
        {
            if (_systemFeedbackReceived != null)
            {
                _systemFeedbackReceived(this, e.UserState as SystemFeedbackArgs);
            }            
            // Sync UI with task queue
            if (e.ProgressPercentage == 2)
            {
                if (_addressChangeFinished != null)
                {
                    _addressChangeFinished(this, new EventArgs());
                }
            }
            else if (e.UserState is AddressChangeTask)
            {
                AddressChangeTask thisTask = e.UserState as AddressChangeTask;
                // While SendNotify handles the prompt, the worker thread polls
                // thisTask.NotifyMessage.UserChoice every 100 ms until it leaves Initial.
                thisTask.SendNotify();
            }
        }

        /// <summary>
        /// Broadcasts 0x8098 = 0x01 to every module, straight from the caller's thread and without
        /// the queue. RunWriteTask broadcasts the same register with 0x02 when the last queued
        /// download ends.
        /// </summary>
        public void StartOutdoorDownload()
        { 
            NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x01);
            ServiceManager.CommunicationService.NSend(packet);
            count = 0;
        }

        /// <summary>
        /// Runs tasks strictly one after another. When the queue is empty the loop sleeps for 2 s,
        /// so a newly pushed task can wait up to about that long before it starts. Only this loop
        /// dequeues, so an item counted here is still present at Dequeue.
        /// </summary>
        private void TaskQueueProc(object sender, DoWorkEventArgs e)
        {
            while (!_isDisposing)
            {
                if (_taskQueue.Count > 0)
                {
                    object task = Queue.Synchronized(_taskQueue).Dequeue();
                    try
                    {
                        if (task is EEPROMWriteTask)
                        {
                            // The as cast picks the overload at compile time, so each task type
                            // reaches its own handler.
                            RunWriteTask(task as EEPROMWriteTask);
                        }
                        else if (task is AddressChangeTask)
                        {
                            RunWriteTask(task as AddressChangeTask);
                        }
                    }
                    catch (Exception err)
                    {
                        // A task that throws ends with a failure report, and an address change with
                        // its finish event; the worker goes on with the next task.
                        EEPROMWriteTask writeTask = task as EEPROMWriteTask;
                        _queueWorkerThread.ReportProgress(writeTask == null ? 2 : 0, new SystemFeedbackArgs(err.Message, SystemFeedbackContext.Failure,
                            writeTask == null ? (task as AddressChangeTask).Destination : writeTask.Destination, 0));
                    }
                }
                else
                {
                    Thread.Sleep(2000);
                }
            }
        }

        /// <summary>
        /// The register depends on the task kind: 0x0402 for RMC, 0x0448 for MCU, and 0x0408
        /// otherwise. The RMC flag is checked first, so it wins if both flags are set. The value
        /// written is 0xFFFF00 plus the new address; for example, an address of 0x05 sends
        /// 0xFFFF05.
        /// </summary>
        private void RunWriteTask(AddressChangeTask thisTask)
        {

            NPacket requestPacket;
            if (thisTask.IsRMCAddressChangeTask)
            {
                requestPacket = NPacket.Create(thisTask.Destination,
                    NPacketType.WriteOrExecute,
                    NDataType.EEPRom,
                    0x0402,
                    0xFFFF00 + thisTask.AddressToChange);
            }
            else if (thisTask.IsMCUAddressChangeTask)
            {
                requestPacket = NPacket.Create(thisTask.Destination,
                    NPacketType.WriteOrExecute,
                    NDataType.EEPRom,
                    0x0448,
                    0xFFFF00 + thisTask.AddressToChange);
                
            }
            else
            {
                requestPacket = NPacket.Create(thisTask.Destination,
                    NPacketType.WriteOrExecute,
                    NDataType.EEPRom,
                    0x0408,
                    0xFFFF00 + thisTask.AddressToChange);
            }

            CrpResult thisResult = ServiceManager.CommunicationService.NSend(requestPacket);

            // Until the unit answers, the user chooses to send again (Retry) or to stop (Cancel).
            while (thisResult.State != CrpState.Success)
            {
                // A new NotifyMessage is created on every failed attempt, so the user's previous
                // choice is reset to Initial before the next prompt.
                thisTask.NotifyMessage = new NotifyMessageEventArgs(TaskStatus.NoAckFailed, 
                    true, 
                    LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AddressChange_NACK"));
                _queueWorkerThread.ReportProgress(1, thisTask);
                while (thisTask.NotifyMessage.UserChoice == UserChoiceInException.Initial)
                {
                    Thread.Sleep(100);
                }

                if (thisTask.NotifyMessage.UserChoice == UserChoiceInException.Cancel)
                {
                    // Cancelling raises AddressChangeFinished at once, even if more tasks are
                    // still queued.
                    _queueWorkerThread.ReportProgress(2, thisTask);
                    return;
                }
                thisResult = ServiceManager.CommunicationService.NSend(requestPacket);
            }

            // After a success, the finish report is sent only when nothing is queued behind this
            // task, so a batch of address changes that all succeed raises AddressChangeFinished
            // once, after the last one.
            if (_taskQueue.Count == 0)
            {
                _queueWorkerThread.ReportProgress(2, thisTask);
            }
        }

        /// <summary>
        /// Runs the download handshake: request download mode, announce length and CRC, send every
        /// segment, read the CRC back, end the download, then optionally reset. Any failed step
        /// reports and returns, and the worker moves on to the next task. The progress carried in
        /// SystemFeedbackArgs goes 3, 6, then segment steps below 88, then 91, 94 and 100. The
        /// Debug.Assert is checked only in debug builds.
        /// </summary>
        private void RunWriteTask(EEPROMWriteTask thisTask)
        {
            CrpResult result;
            bool isThisLastTask = false;
            Debug.Assert(thisTask.Status == TaskStatus.Initial);
            
            //Request Download Mode
            NPacket requestPacket = NPacket.Create(thisTask.Destination,
                NPacketType.WriteOrExecute,
                NDataType.EEPRom,
                0x0003,
                0x09);
            requestPacket.MessageSetList.Add(new NMessageSet(0x05, 0x01));

            // Checked once, right after dequeue, so tasks pushed during this download do not
            // change it.
            if (_taskQueue.Count == 0)
            {
                isThisLastTask = true;
            }

            if (ServiceManager.CommunicationService.NSend(requestPacket).State != CrpState.Success)
            {
                if (isThisLastTask)
                {
                    // For the last task, failure is reported with the Failure context and the
                    // 0x8098 = 0x02 broadcast is sent. Other tasks report with the User context
                    // and send no broadcast. Every later failure branch repeats this pattern.
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to change download mode",
                        SystemFeedbackContext.Failure, thisTask.Destination, 0));

                    NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);

                    ServiceManager.CommunicationService.NSend(packet);
                }
                else
                {
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to change download mode",
                        SystemFeedbackContext.User, thisTask.Destination, 0));
                }
                return;
            }
            else
            {
                _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Start to download",
                    SystemFeedbackContext.User, thisTask.Destination, 3));
            }
            
            //Download CRC Preparetion
            ushort crcValue = _crcCalculator.ComputeChecksum(thisTask.Data);
            // Five bytes: content type, data length as a big-endian 16-bit value, then the CRC
            // big-endian. For example, 300 bytes with CRC 0xABCD gives type, 0x01, 0x2C, 0xAB,
            // 0xCD. A length above 65535 keeps only its low 16 bits.
            byte[] crcData = new byte[]{    (byte)thisTask.ContentType, 
                                            (byte)(thisTask.Data.Length >> 8),
                                            (byte)(thisTask.Data.Length & 0xFF),
                                            (byte)(crcValue >> 8),
                                            (byte)(crcValue & 0xFF) 
                                        };
            requestPacket = NPacket.Create(thisTask.Destination, NPacketType.WriteOrExecute, NDataType.EEPRom, 0x0616, crcData);

            if (ServiceManager.CommunicationService.NSend(requestPacket).State != CrpState.Success)
            {
                if (isThisLastTask)
                {
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get CRC Pre-Check Ack",
                         SystemFeedbackContext.Failure, thisTask.Destination, 0));

                    NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);

                    ServiceManager.CommunicationService.NSend(packet);
                }
                else
                {
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get CRC Pre-Check Ack",
                        SystemFeedbackContext.User, thisTask.Destination, 0));
                }
                return;
            }
            else
            {
                _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Success to get CRC Pre-Check Ack",
                         SystemFeedbackContext.User, thisTask.Destination, 6));
            }
            
            //Download data
            int totalSegmentCount = (int)Math.Ceiling((double)thisTask.Data.Length / OPTION_SEGEMENT_SIZE);
            for (int i = 0; i < totalSegmentCount; i++)
            {
                byte[] segment = GenerateDataMsg(i, OPTION_SEGEMENT_SIZE, thisTask.Data);

                NPacket dataPacket = NPacket.Create(thisTask.Destination, NPacketType.WriteOrExecute, NDataType.EEPRom, 0x0615, segment);
                if (ServiceManager.CommunicationService.NSend(dataPacket).State != CrpState.Success)
                {
                    if (isThisLastTask)
                    {
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get Data ACK",
                            SystemFeedbackContext.Failure, thisTask.Destination, 0));
                         NPacket packet=NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);
                        
                        ServiceManager.CommunicationService.NSend(packet);

                    }
                    else
                    {
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get Data ACK",
                           SystemFeedbackContext.User, thisTask.Destination, 0));
                    }
                    return;
                }
                else
                {
                    // Counts segments already sent, scaled into 6 to 88. With 3 segments the
                    // reports are 6, 33 and 60, so 88 itself is never reached.
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("On Downloading...",
                                SystemFeedbackContext.User, thisTask.Destination, (int)(6 + (double)i / totalSegmentCount * 82)));
                }
            }

            //Post CRC Check
            NPacket postCRCPacket = NPacket.Create(thisTask.Destination, NPacketType.WriteOrExecute, NDataType.Read, 0x0616, crcData);
            result = ServiceManager.CommunicationService.NSend(postCRCPacket);

            if (result.State != CrpState.Success)
            {
                if (isThisLastTask)
                {
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get CRC data",
                        SystemFeedbackContext.Failure, thisTask.Destination, 0));
                    NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);
                    ServiceManager.CommunicationService.NSend(packet);
                }
                else
                {
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get CRC data",
                        SystemFeedbackContext.User, thisTask.Destination, 0));
                }
                return;
            }
            else
            {
                // The unit's first message set must hold a structure equal to crcData byte for
                // byte. An empty reply or a missing structure counts as a mismatch.
                if (result.ResponsePacket.MessageSetList.Count == 0 || result.ResponsePacket.MessageSetList[0].Structure == null || !ByteUtility.BytesCompare(crcData, result.ResponsePacket.MessageSetList[0].Structure))
                {
                    if (isThisLastTask)
                    {
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("CRC is not matched",
                            SystemFeedbackContext.Failure, thisTask.Destination, 0));
                        NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);
                        ServiceManager.CommunicationService.NSend(packet);
                    }
                    else
                    {
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("CRC is not matched",
                            SystemFeedbackContext.User, thisTask.Destination, 0));
                    }
                    return;
                }
                else
                {
                    _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("CRC is matched",
                                                SystemFeedbackContext.User, thisTask.Destination, 91));

                    // Send Download End.
                    int downloadEndRetryCount = 0;
                    while (true)
                    {
                        requestPacket = NPacket.Create(thisTask.Destination, NPacketType.WriteOrExecute, NDataType.EEPRom, 0x0005, 0x02);
                        result = ServiceManager.CommunicationService.NSend(requestPacket);
                        
                        if (result.State != CrpState.Success)
                        {
                            if (isThisLastTask)
                            {
                                _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get Download end ack",
                                    SystemFeedbackContext.Failure, thisTask.Destination, 0));

                                NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);

                                ServiceManager.CommunicationService.NSend(packet);
                            }
                            else
                            {
                                _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to get Download end ack",
                                    SystemFeedbackContext.User, thisTask.Destination, 0));
                            }
                            return;
                        }
                        else
                        {
                            // A reply without a message set is not retried; it fails below.
                            if (result.ResponsePacket.MessageSetList.Count > 0 && result.ResponsePacket.MessageSetList[0].MsgValue == 0x01 && downloadEndRetryCount < 3)
                            {
                                downloadEndRetryCount++;
                                Thread.Sleep(1000);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // Still 0x01 after retries means the unit reported a flash error; an empty
                    // reply counts as one.
                    if (result.ResponsePacket.MessageSetList.Count == 0 || result.ResponsePacket.MessageSetList[0].MsgValue == 0x01)//flash error
                    {
                        if (isThisLastTask)
                        {
                            _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to change to download end",
                                 SystemFeedbackContext.Failure, thisTask.Destination, 0));
                            NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);
                            ServiceManager.CommunicationService.NSend(packet);
                        }
                        else
                        {
                            _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Fail to change to download end",
                                 SystemFeedbackContext.User, thisTask.Destination, 0));
                        }
                        return;
                    }
                    else
                    {
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Ready to download end",
                                     SystemFeedbackContext.User, thisTask.Destination, 94));
                    }


                    if (thisTask.ShouldReset)
                    {
                        requestPacket = NPacket.Create(thisTask.Destination, NPacketType.WriteOrExecute, NDataType.EEPRom, 0x0003, 0x0a);
                        // The reply is not checked, so "Device Reset" is reported whatever the
                        // unit answers.
                        requestPacket.Command.IsTryOnce = true;
                        ServiceManager.CommunicationService.NSend(requestPacket);
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Device Reset",
                                  SystemFeedbackContext.User, thisTask.Destination, 94));

                    }

                    // Only the last queued task sends the closing 0x8098 = 0x02 broadcast on
                    // success.
                    if (isThisLastTask)
                    {
                        NPacket packet = NPacket.Create(NAddress.ModuleBroadCast, NPacketType.WriteOrExecute, NDataType.MicomInside, 0x8098, 0x02);

                        ServiceManager.CommunicationService.NSend(packet);
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Download Success",
                            SystemFeedbackContext.Failure, thisTask.Destination, 100));
                    }
                    else
                    {
                        _queueWorkerThread.ReportProgress(0, new SystemFeedbackArgs("Download Success",
                           SystemFeedbackContext.User, thisTask.Destination, 100));
                    }
                }
            }
        }

        /// <summary>
        /// Always returns 3 + segmentSize bytes. The header holds the start offset as big-endian 16
        /// bits, then the count of real bytes; unused payload bytes are zero. For example, segment
        /// 2 of 70 bytes starts at 64, so the header is 0x00, 0x40, 0x06, followed by bytes 64 to
        /// 69 and 26 zeros. Callers pass only segment numbers below the segment count, so the count
        /// is never negative.
        /// </summary>
        private static byte[] GenerateDataMsg(int segment, int segmentSize, byte[] data)
        {
            int startIndex = segment * segmentSize;
            int thisSegmentSize;
            if (data.Length - startIndex >= segmentSize)
            {
                thisSegmentSize = segmentSize;
            }
            else
            {
                thisSegmentSize = data.Length - startIndex;
            }
            byte[] thisSegment = new byte[3 + segmentSize];
            thisSegment[0] = (byte)(startIndex >> 8);
            thisSegment[1] = (byte)(startIndex & 0xFF);
            thisSegment[2] = (byte)thisSegmentSize;

            for (int i = 0; i < segmentSize; i++)
            {
                if (i < thisSegmentSize)
                {
                    thisSegment[i + 3] = data[startIndex + i];
                }
                else
                {
                    thisSegment[i + 3] = 0;
                }
            }

            return thisSegment;
        }

        /// <summary>
        /// Shares the queue with download tasks, so address changes wait behind any earlier
        /// downloads.
        /// </summary>
        public void PushTask(AddressChangeTask task)
        {
            if (_taskQueue == null)
            {
                Initialize();
            }
            Queue.Synchronized(_taskQueue).Enqueue(task);
        }

        /// <summary>
        /// Writes 0x8065 = 0x01 to the given unit, straight from the caller's thread and without
        /// the queue. The result is ignored.
        /// </summary>
        public void ResetUnit(NAddress nAddress)
        {
            NPacket requestPacket = NPacket.Create(nAddress, NPacketType.WriteOrExecute, NDataType.EEPRom, 0x8065, 0x01);
            ServiceManager.CommunicationService.NSend(requestPacket);
        }

        #endregion Methods 

    }
}

/*
 * Links a byte-level transport to packet parsing and to a prioritised request/response send queue.
 * A NetworkAdapterBase subclass delivers bytes through OnDataReceived. CommunicatorBase gives its
 * adapter to the NPacketTokenizer, and the NPacketParser linked to that tokenizer raises packet
 * and entity events. Parsed packets, entities and finished asynchronous requests all pass through
 * one BackgroundWorker's ProgressChanged before they are raised as public events. The same worker
 * runs the loop that sends queued Crp requests and waits for each one's response. Open must come
 * before Send(Crp), and Close detaches the handlers and cancels the loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.IO.Ports;
using System.IO;
using TalbeNia.Shared;

namespace TalbeNia.Communicator
{
    /// <summary>
    /// Subclasses supply open, close, send and progress handling. The base owns the read worker and
    /// the received-byte count, and raises DataReceived through OnDataReceived.
    /// </summary>
    public abstract class NetworkAdapterBase : IDisposable
    {
        /// <summary>
        /// Starts true, and the base class itself never changes it.
        /// </summary>
        protected bool _isClosed = true;
        /// <summary>
        /// Reports progress and supports cancellation. Its handlers are wired in the constructor,
        /// but nothing in this class starts it.
        /// </summary>
        protected BackgroundWorker _readThread;
        public bool IsClosed { get { return _isClosed; } }
        public event EventHandler<BytesReceiveEventArgs> DataReceived;

        /// <summary>
        /// Sum of e.Data.Length over every OnDataReceived call. As a uint in the default unchecked
        /// context, it wraps to zero after uint.MaxValue bytes.
        /// </summary>
        protected uint _receivedByteCount = 0;

        /// <summary>
        /// Called with true from Dispose() and with false from the finalizer. Both callers swallow
        /// any exception it throws.
        /// </summary>
        abstract public void Dispose(bool manage);

        /// <summary>
        /// communication 함수 Open
        /// </summary>
        abstract public bool Open();

        /// <summary>
        /// communication 함수 close
        /// </summary>
        abstract public void Close();

        /// <summary>
        /// progress Report 처리함수
        /// </summary>
        abstract protected void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e);

        /// <summary>
        /// 실제 통신 함수
        /// </summary>
        abstract public bool Send(byte[] data, int length);

        public NetworkAdapterBase()
        {
            _readThread = new BackgroundWorker();
            _readThread.WorkerReportsProgress = true;
            _readThread.WorkerSupportsCancellation = true;

            // DoWork is virtual, so a subclass override replaces the language setup below unless
            // the override calls the base method.
            _readThread.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _readThread.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
        }

        /// <summary>
        /// Any exception is swallowed so that nothing propagates from the finalizer thread.
        /// </summary>
        ~NetworkAdapterBase()
        {
            try
            {
                Dispose(false);
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            try
            {
                Dispose(true);
            }
            catch (Exception) { }

            // Runs even when Dispose(true) threw, because that exception was swallowed above.
            GC.SuppressFinalize(this);
        }

        #region Event Handling routine
        protected virtual void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets the localized text language for the worker thread, which does not share the
            // caller's thread settings.
            LocalText.SetLanguageByCurrentOption();
        }

        protected virtual void OnDataReceived(BytesReceiveEventArgs e)
        {
            // Counts the bytes before any subscriber runs. A null e.Data throws here.
            _receivedByteCount += (uint)e.Data.Length;

            // Copying the event to a local keeps a concurrent unsubscribe between the null check
            // and the call from leaving a null delegate.
            EventHandler<BytesReceiveEventArgs> dataReceived = DataReceived;
            if (dataReceived != null)
                dataReceived(this, e);
        }
        #endregion

        public uint NReceivedByteCount
        {
            get { return _receivedByteCount; }
        }
    }

    /// <summary>
    /// File 기반으로 Communication Adapter를 구성
    /// </summary>
    public class UnitTestAdapter : NetworkAdapterBase
    {
        private byte[] _receiveBuffer;
        private StreamReader _streamReader;

        /// <summary>
        /// Set when Open(byte[]) reaches the end of its data or when Close is called.
        /// </summary>
        public bool IsEndOfStream = false;

        public UnitTestAdapter()
        { }

        /// <summary>
        /// Replays data synchronously on the calling thread, one byte per DataReceived event, and
        /// always returns true. For example, {0x10, 0x20} raises two one-byte events and then sets
        /// IsEndOfStream. An empty array raises no events.
        /// </summary>
        public bool Open(byte[] data)
        {
            Stream s = new MemoryStream(data);

            while (true)
            {
                // ReadByte returns -1 at the end of the stream, which is the only way out of the
                // loop.
                int nReadByte = s.ReadByte();
                if (nReadByte < 0)
                {
                    IsEndOfStream = true;
                    return true;
                }
                else
                {
                    byte[] ch = new byte[1] { (byte)nReadByte };
                    OnDataReceived(new BytesReceiveEventArgs(ch, DateTime.Now));
                }
            }
        }

        /// <summary>
        /// This adapter takes its input only through Open(byte[]).
        /// </summary>
        public override bool Open()
        {
            throw new NotSupportedException();
        }

        public override void Close()
        {
            IsEndOfStream = true;
            // Dispose() runs the empty Dispose(true) and suppresses finalization.
            Dispose();
        }

        public override void Dispose(bool manage)
        {
        }

        public override bool Send(byte[] data, int length)
        {
            // Because of this, CommunicatorBase.Send(byte[]) throws when it is backed by this
            // adapter.
            throw new NotSupportedException();
        }

        protected override void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Overrides the base handler with nothing, so the language setup is skipped as well.
        /// </summary>
        protected override void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }
    }

    /// <summary>
    /// 사용자가 원하는 Communication 어댑터를 만들 수 있도록 인터페이스 제공
    /// 최초 만들 어댑터는 Serial과 File 통신임
    /// </summary>
    public abstract class CommunicatorBase
    {
        /// <summary>
        /// Created by the subclass factory during the base constructor.
        /// </summary>
        protected NetworkAdapterBase _adapter;
        protected TalbeNia.Communicator.NASA.NPacketTokenizer _tokenizer;
        protected TalbeNia.Communicator.NASA.NPacketParser _nParser;
        /// <summary>
        /// Closed at construction and Opened after a successful Open. Start and Pause switch it
        /// between Running and Paused. The receive handler may set FAILED_INITIALIZE. The send loop
        /// keeps running while the status is anything but Closed.
        /// </summary>
        protected CommunicationStatus _status;
        /// <summary>
        /// Runs SendQueueProc. Its ReportProgress is also the single route by which received
        /// packets, entities and finished async Crps reach the public events.
        /// </summary>
        protected BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Counts only NASA packets raised through ProgressChanged, and Close resets it to zero.
        /// </summary>
        private uint _packetCount;
        public uint NReceivedByteCount
        {
            get
            {
                return _adapter.NReceivedByteCount;
            }
        }
        public uint NReceivedPacketCount
        {
            get
            {
                return _packetCount;
            }
        }
        protected abstract NetworkAdapterBase CreateNetworkAdapter(Object[] parameters);

        public event EventHandler<DataEntityEventArgs> EntityReceived;
        public event EventHandler<NPacketReceivedEventArgs> NasaPacketReceived;
        public ReceivePacketType ReceivePacketType
        {
            get { return new ReceivePacketType(); }
            set { }
        }

        /// <summary>
        /// Besides ordering requests, this object is the Monitor lock that SendQueueProc holds for
        /// its whole loop.
        /// </summary>
        private SynchronizedPriorityQueue _crpSendQueue = new SynchronizedPriorityQueue();
        /// <summary>
        /// The request now being sent or awaited. The receive handler reads it to match a response.
        /// It is cleared only when the queue is found empty.
        /// </summary>
        private NASA.Crp responseWaitingCrp = null;
        /// <summary>
        /// When false, the send loop drops dequeued async Crps: they are never sent and raise no
        /// finish event.
        /// </summary>
        private bool canSendAsyncCommad = true;
        public bool CanSendAsyncCommad
        {
            get
            {
                return canSendAsyncCommad;
            }
            set
            {
                canSendAsyncCommad = value;
            }
        }
        /// <summary>
        /// Dequeues the highest-priority Crp and sends it, then waits on its ResponseWaitHandle,
        /// which the receive handler sets when a matching packet arrives. A synchronous Crp gets
        /// TransactionFinishWaitHandle set when it finishes. An async Crp is reported through
        /// ProgressChanged so that its finish event is raised.
        /// </summary>
        void SendQueueProc(object sender, DoWorkEventArgs e)
        {
            // A thread's Name can be set only once, and pool threads are reused, so the name is
            // set only when it is still empty.
            if (System.Threading.Thread.CurrentThread.Name == null) System.Threading.Thread.CurrentThread.Name = "SendQueueProc Thread";
            // The loop of a reopened communicator waits until the loop of its last opening has
            // ended.
            Monitor.Enter(_crpSendQueue);
            // Ends when Close calls CancelAsync or when the status becomes Closed. Each condition
            // is checked only between requests, so a wait already in progress finishes first.
            while (!((BackgroundWorker)sender).CancellationPending && _status != CommunicationStatus.Closed)
            {
                if (_crpSendQueue.Count > 0)
                {
                    // Dequeue takes the list's last item, which has the highest priority. Storing
                    // it in the field exposes it to response matching before it is sent.
                    responseWaitingCrp = _crpSendQueue.Dequeue();
                    // Async 명령인데 연결상태가 아니면 무시
                    if (responseWaitingCrp.IsAsync == true && !canSendAsyncCommad)
                    {
                        continue;
                    }
                    // Retries happen only on timeout. If RetryCount starts at 0, the increments
                    // make it 1, 2 and 3, each followed by a resend. The fourth timeout makes it
                    // 4, which exceeds 3 and fails the request: four sends in all. With IsTryOnce,
                    // the first timeout fails it.
                    while (true)
                    {
                        // 패킷을 보내고 Response를 기다린다. /TRY=FALSE라면 1번만 보낸다.
                        Send(responseWaitingCrp.RequestPacket.Encode());
                        // Blocks until the receive handler sets the handle or until the request's
                        // TimeOut elapses.
                        bool ackMessage = responseWaitingCrp.ResponseWaitHandle.WaitOne(responseWaitingCrp.RequestPacket.TimeOut);
                        // Ack를 받았다면
                        if (ackMessage)
                        {
                            // Debug output is compiled only into debug builds.
                            System.Diagnostics.Debug.WriteLineIf(true, "[Ack Message] : " + responseWaitingCrp.Result.ResponsePacket);
                            if (!responseWaitingCrp.IsAsync)
                            {
                                responseWaitingCrp.TransactionFinishWaitHandle.Set();
                            }
                            break;
                        }
                        // Timeout일때, TryOnce가 N에타 치고 RetryCount가 3 이상이면 Switch Fail로 만듦.
                        if (!responseWaitingCrp.RequestPacket.Command.IsTryOnce && (responseWaitingCrp.RequestPacket.Command.RetryCount += 1) <= 3)
                        {
                            // 계속 진행
                            continue;
                        }
                        else
                        {
                            // Replaces any earlier result, so a failed request always ends in the
                            // Failed state.
                            responseWaitingCrp.Result = new NASA.CrpResult(NASA.CrpState.Failed);
                            // Blocking 상태라서 통신 끝났다고 이벤트 날림
                            if (!responseWaitingCrp.IsAsync)
                            {
                                responseWaitingCrp.TransactionFinishWaitHandle.Set();
                            }
                            break;
                        }
                    }
                    if (responseWaitingCrp.IsAsync)
                    {
                        // Reached on both success and failure. The progress handler then calls
                        // RaiseTransactionFinishEvent for this Crp.
                        _backgroundWorker.ReportProgress(1, responseWaitingCrp);
                    }
                }
                else
                {
                    // Crp 처리할거 없으면 0.1초 동안 쉬고, 다시 while loop로
                    System.Threading.Thread.Sleep(100);
                    // Cleared while the queue is idle so that a late response is not matched to a
                    // request that has already finished.
                    responseWaitingCrp = null;
                }
            }
            // Releasing the lock lets the loop of a worker started by a later Open begin.
            Monitor.Exit(_crpSendQueue);
        }

        public CommunicatorBase(Object[] parameters)
        {
            // This virtual call runs before the derived constructor body, so an override may rely
            // only on its parameters and the derived field initializers.
            _adapter = CreateNetworkAdapter(parameters);
            _tokenizer = new NASA.NPacketTokenizer();
            // Subscribed once for the object's lifetime; Close does not remove it.
            _tokenizer.UndefinedDataReceived += new EventHandler<BytesReceiveEventArgs>(_tokenizer_UndefinedDataReceived);
            _nParser = new TalbeNia.Communicator.NASA.NPacketParser();
            _nParser.PacketTokenizer = _tokenizer;
            _status = CommunicationStatus.Closed;
            _packetCount = 0;

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;

            // Wired but not started; Open starts it.
            _backgroundWorker.DoWork += new DoWorkEventHandler(SendQueueProc);
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
        }

        /// <summary>
        /// _backgroundWorker에서 받은 Progress 패킷을 본 Event Handler에서 Invoke한다.
        /// </summary>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Dispatches on the type of the reported state. Packets raise NasaPacketReceived and
            // are counted, entities raise EntityReceived, and Crps get their finish event.
            if (e.UserState is NPacketReceivedEventArgs)
            {
                if (NasaPacketReceived != null)
                    NasaPacketReceived(this, e.UserState as NPacketReceivedEventArgs);
                _packetCount++;
            }
            else if (e.UserState is DataEntityEventArgs)
            {
                if (EntityReceived != null)
                    EntityReceived(this, e.UserState as DataEntityEventArgs);
            }
            else if (e.UserState is NASA.Crp)
            {
                NASA.Crp crp = e.UserState as NASA.Crp;
                crp.RaiseTransactionFinishEvent();
            }
        }

        /// <summary>
        /// Queues the request only when the status is exactly Opened. In Running, Paused, Connected
        /// or any other state, the request is silently ignored.
        /// </summary>
        public void Send(NASA.Crp crp)
        {
            if (_status == CommunicationStatus.Opened)
            {
                lock (this)
                {
                    _crpSendQueue.Enqueue(crp);
                }
            }
        }

        public virtual bool Send(byte[] data)
        {
            // Sends the whole array; a null array throws before the adapter is reached.
            return _adapter.Send(data, data.Length);
        }

        /// <summary>
        /// 이벤트 핸들러에서 실제로 이벤트가 발생하는 메서드
        /// </summary>
        private void Event_nParser_NasaPacketReceived(object sender, NPacketReceivedEventArgs e)
        {
            // 초기에 모뎀에서 숫자로 보내지는 패킷의 개수 체크
            if (!_nParser.isNormalconnectionEstd)
            {
                // More than 10 install packets before a normal connection, without reaching
                // Connected, mark initialization as failed, after which Send(Crp) ignores new
                // requests.
                if (_nParser.InstallPacketCount > 10)
                {
                    if (_status != CommunicationStatus.Connected)
                    {
                        _status = CommunicationStatus.FAILED_INITIALIZE;
                    }
                }
            }

            // 패킷 수신된게 존재하면 Response를 이벤트 전달함
            // The send thread may replace or clear the field meanwhile, so it is read once.
            NASA.Crp waitingCrp = responseWaitingCrp;
            if (waitingCrp != null)
            {
                // A response matches when its destination key equals the request's source key and
                // its packet number equals the request's. Setting the handle wakes the send loop
                // waiting in WaitOne.
                if (waitingCrp.RequestPacket.Sa.Key == e.Packet.Da.Key)
                {
                    if (waitingCrp.RequestPacket.Command.PacketNumber == e.Packet.Command.PacketNumber)
                    {
                        waitingCrp.Result = new NASA.CrpResult(NASA.CrpState.Responded);
                        waitingCrp.Result.ResponsePacket = e.Packet;
                        waitingCrp.ResponseWaitHandle.Set();
                    }
                }
            }

            // Every packet is reported, whether or not it matched a request.
            _backgroundWorker.ReportProgress(1, e);
        }

        /// <summary>
        /// Opens the adapter and starts the send worker, then connects the tokenizer and parser so
        /// that received data flows. A failed adapter open returns false and leaves the status
        /// unchanged.
        /// </summary>
        public virtual bool Open()
        {
            if (_adapter.Open())
            {
                _status = CommunicationStatus.Opened;
                // The worker of the last opening may not have ended yet; a new one then sends once
                // it has.
                if (_backgroundWorker.IsBusy)
                {
                    // A worker cancelled by Close may still be finishing its wait, and a busy
                    // BackgroundWorker cannot be started again. The new worker blocks on the queue
                    // lock until the old loop exits.
                    _backgroundWorker = new BackgroundWorker();
                    _backgroundWorker.WorkerReportsProgress = true;
                    _backgroundWorker.WorkerSupportsCancellation = true;
                    _backgroundWorker.DoWork += new DoWorkEventHandler(SendQueueProc);
                    _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
                }
                // Removing the handler first keeps it from being attached twice when the same
                // worker is started again after a reopening.
                _backgroundWorker.RunWorkerCompleted -= _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
                _backgroundWorker.RunWorkerAsync();

                _tokenizer.Adapter = _adapter;
                _nParser.EntityReceived += new EventHandler<DataEntityEventArgs>(_nParser_EntityReceived);
                _nParser.NasaPacketReceived += new EventHandler<NPacketReceivedEventArgs>(Event_nParser_NasaPacketReceived);

                return true;
            }
            return false;
        }

        private void _nParser_EntityReceived(object sender, DataEntityEventArgs e)
        {
            // Forwards entities through the worker so that EntityReceived is raised by
            // ProgressChanged, as packets are.
            _backgroundWorker.ReportProgress(1, e);
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Crp Sending Thread Terminated");
        }

        /// <summary>
        /// Requires the adapter to be a FileAdapter; with any other adapter, the casts throw
        /// InvalidCastException. When the status is Paused, Start only resumes. From any other
        /// state except Running, it opens the adapter first, and when already Running it does
        /// nothing.
        /// </summary>
        public void Start()
        {
            if (_status != CommunicationStatus.Running)
            {
                if (_status != CommunicationStatus.Paused)
                {
                    ((FileAdapter)_adapter).Open();
                }
                ((FileAdapter)_adapter).IsPaused = false;
                _status = CommunicationStatus.Running;
            }
        }

        /// <summary>
        /// Has an effect only while Running, and like Start it requires a FileAdapter.
        /// </summary>
        public void Pause()
        {
            if (_status == CommunicationStatus.Running)
            {
                ((FileAdapter)_adapter).IsPaused = true;
                _status = CommunicationStatus.Paused;
            }
        }

        /// <summary>
        /// Unsubscribes the parser and detaches the tokenizer first so that no new packets are
        /// reported, then cancels the send loop and closes the adapter. The status is not changed
        /// here, and queued requests are kept for the next Open.
        /// </summary>
        public virtual void Close()
        {
            _nParser.NasaPacketReceived -= Event_nParser_NasaPacketReceived;
            _nParser.EntityReceived -= _nParser_EntityReceived;
            _tokenizer.Adapter = null;
            _backgroundWorker.CancelAsync();
            _packetCount = 0;
            _adapter.Close();
        }

        /// <summary>
        /// The setter changes the state the send loop and Send(Crp) test, without opening or
        /// closing anything.
        /// </summary>
        public CommunicationStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        void _tokenizer_UndefinedDataReceived(object sender, BytesReceiveEventArgs e)
        {
            // The condition is false, so nothing is written, but in debug builds the string is
            // still built for every undefined chunk.
            System.Diagnostics.Debug.WriteLineIf(false, "Undefined:" + TalbeNia.Shared.ByteUtility.ToString(e.Data, e.Data.Length));
        }

        public System.Xml.XPath.XPathNavigator GetMsgInfo(ushort messageNumber)
        {
            return _nParser.GetMessageInfo(messageNumber);
        }

        #region SynchronizedPriorityQueue Class
        /// <summary>
        /// Keeps the list sorted by ascending Priority. A new item goes before the first item whose
        /// priority is at least its own. For example, enqueuing priorities 1, 3, 2 gives [1, 2, 3],
        /// and Dequeue returns 3, then 2, then 1. Items of equal priority come out oldest first.
        /// </summary>
        private class SynchronizedPriorityQueue
        {
            List<NASA.Crp> _list;
            private Object thisLock = new Object();

            public SynchronizedPriorityQueue()
            {
                _list = new List<NASA.Crp>();
            }

            public void Enqueue(NASA.Crp thisCrp)
            {
                lock (thisLock)
                {
                    int i = 0;
                    for (; i < _list.Count; i++)
                    {
                        var item = _list[i];
                        if (item.Priority >= thisCrp.Priority)
                        {
                            break;
                        }
                    }
                    _list.Insert(i, thisCrp);
                }
            }
            /// <summary>
            /// Takes the last item, the highest priority. On an empty list this throws
            /// ArgumentOutOfRangeException, so callers check Count first.
            /// </summary>
            public NASA.Crp Dequeue()
            {
                lock (thisLock)
                {
                    var data = _list[_list.Count - 1];
                    _list.RemoveAt(_list.Count - 1);
                    return data;
                }
            }
            public int Count
            {
                get
                {
                    lock (thisLock)
                    {
                        return _list.Count;
                    }
                }
            }
            public void Clear()
            {
                _list.Clear();
            }
        }
        #endregion
    }

    /// <summary>
    /// Serial Port용 Communicator Adapter
    /// Parameter는 Array Object로 구성함(0:Port Baud Rate, 1:Port Number)
    /// </summary>
    public class SerialCommunicator : CommunicatorBase
    {
        private SerialAdapter _serialAdapter;
        /// <summary>
        /// Null while no backup runs. The handlers below copy it to a local first, because
        /// StopBackup may set it to null meanwhile.
        /// </summary>
        private SaveRawData _saveRawData = null;
        private bool _isDisposing = false;

        public SaveRawData SaveRawDataInstance
        {
            get
            {
                if (_saveRawData != null)
                    return _saveRawData;
                else
                    return null;
            }
        }

        public SerialCommunicator(params Object[] parameters) : base(parameters)
        { }
        #region Override function

        protected override NetworkAdapterBase CreateNetworkAdapter(Object[] parameters)
        {
            try
            {
                // Exactly two boxed ints are required: the baud rate, then the port number (SerialAdapter takes them in that order). Any
                // other form, including a failed cast, is reported as an ApplicationException.
                if (parameters == null || parameters.GetLength(0) != 2)
                {
                    throw new Exception();
                }
                int baudRate = (int)parameters[0];
                int portNumber = (int)parameters[1];

                return new SerialAdapter(baudRate, portNumber);
            }
            catch
            { throw new ApplicationException("Serial Adapter parameter is wrong"); }
        }

        /// <summary>
        /// Sets the status again after the base Open, and sets Closed when the adapter fails to
        /// open.
        /// </summary>
        public override bool Open()
        {
            if (base.Open())
            {
                _status = CommunicationStatus.Opened;
                return true;
            }
            else
            {
                _status = CommunicationStatus.Closed;
                return false;
            }
        }

        public override void Close()
        {
            // Setting Closed first makes the send loop exit at its next check and makes Send(Crp)
            // ignore new requests. The backup is stopped before the adapter closes.
            _status = CommunicationStatus.Closed;
            StopBackup();
            base.Close();
        }

        #endregion

        public void StartBackup(BackupInfo info)
        {
            // A backup already running is stopped first, so its file is closed and the handlers
            // are added once.
            StopBackup();
            _saveRawData = new SaveRawData(info);
            _saveRawData.Initialize();

            // These are separate delegates from the base class's own UndefinedDataReceived
            // handler, so StopBackup removes only these two.
            _tokenizer.UndefinedDataReceived += _tokenizer_UndefinedDataReceived;
            _tokenizer.PacketReceived += _tokenizer_PacketReceived;
        }

        /// <summary>
        /// Does nothing without a running backup. Otherwise it stores the current file name, with
        /// its fixed placeholder text replaced by key, as UpdatedRawDataFileName.
        /// </summary>
        public void UpdateBackupFilename(String key)
        {
            if (_saveRawData != null)
                _saveRawData.UpdatedRawDataFileName = _saveRawData.RawDataFileName.Replace("DVM S NASA", key);
        }

        public void StopBackup()
        {
            if (_saveRawData != null)
            {
                // Handlers are removed before Dispose so that no packet is saved to a disposed
                // writer. The rename comes after Dispose, and a rename failure is ignored.
                _tokenizer.UndefinedDataReceived -= _tokenizer_UndefinedDataReceived;
                _tokenizer.PacketReceived -= _tokenizer_PacketReceived;

                _saveRawData.Dispose();
                try
                {
                    //Backup파일의 기존Key_Title명을 original Title_Key명으로 바꿔준다.
                    _saveRawData.ChangeFileName();
                }
                catch (Exception) { }

                _saveRawData = null;
            }
        }

        /// <summary>
        /// The RCV/, NOISE/ and SND/ tags label tokenized packets, undefined bytes and sent data in
        /// the backup.
        /// </summary>
        public void _tokenizer_PacketReceived(object sender, BytesReceiveEventArgs e)
        {
            SaveRawData saveRawData = _saveRawData;
            if (saveRawData != null)
            {
                saveRawData.SavePacket("RCV/", e);
            }
        }

        public void _tokenizer_UndefinedDataReceived(object sender, BytesReceiveEventArgs e)
        {
            SaveRawData saveRawData = _saveRawData;
            if (saveRawData != null)
            {
                saveRawData.SavePacket("NOISE/", e);
            }
        }

        public override bool Send(byte[] data)
        {
            SaveRawData saveRawData = _saveRawData;
            if (saveRawData != null)
            {
                // Logged before sending and with the current time, so the data is recorded even
                // when the send fails.
                saveRawData.SavePacket("SND/", new BytesReceiveEventArgs(data, DateTime.Now));
            }

            return base.Send(data);
        }
    }
}

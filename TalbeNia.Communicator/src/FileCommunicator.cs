/*
 * Replays a recorded file as a communication source by wrapping a FileAdapter built from a single
 * file-name parameter. Once the base open succeeds, Open attaches this class to the adapter's
 * end-of-replay and timestamp events, unpauses the adapter and reports GETTING. Close detaches the
 * same handlers and reports DISCONNECTED. Each adapter event is re-raised with this communicator
 * as sender, and Move passes seek requests straight to the adapter.
 */
using System;
using System.Runtime.Remoting.Messaging;
using TalbeNia.Shared;
using TalbeNia.Communicator.NASA;


namespace TalbeNia.Communicator
{
    public class FileCommunicator : CommunicatorBase
    {
        #region Event Handler
        public event EventHandler ReplayEndReached;
        public event EventHandler<DateTimeEventArgs> RecordTimeStampReceived;
        #endregion

         #region Public Properties
        public FileAdapter RecordFileAdapter
        {
            get { return _adapter as FileAdapter; }
        }
        #endregion

        public FileCommunicator(params object[] parameters) : base(parameters)
        {
        }
        
        /// <summary>
        /// Adapter를 생성한다.
        /// </summary>
        protected override NetworkAdapterBase CreateNetworkAdapter(object[] parameters)
        {
            try
            {
                // The bare exception only reaches the catch below, which turns it and a failed
                // string cast into the same ApplicationException.
                if ((null == parameters) || (parameters.Length != 1))
                {
                    throw new Exception();
                }
                string fileName = (string)parameters[0];

                return new FileAdapter(fileName);
            }
            catch
            {
                throw new ApplicationException("Serial Adapter parameter is wrong");
            }
        }

        public override  bool Open()
        {
            if (base.Open())
            {
                (_adapter as FileAdapter).ReplayEndReached += new EventHandler(fileAdapter_ReplayEndReached);                
                (_adapter as FileAdapter).RecordTimeStampReceived += new EventHandler<DateTimeEventArgs>(FileCommunicator_RecordTimeStampReceived);
                (_adapter as FileAdapter).IsPaused = false;
                _status = CommunicationStatus.GETTING;
                return true;
            }
            else
                return false;
        }

        

        #region Inherited Members
        public override void Close()
        {
            // Detaching with new delegate instances works because delegates with the same target
            // and method compare equal.
            base.Close();
            (_adapter as FileAdapter).ReplayEndReached -= new EventHandler(fileAdapter_ReplayEndReached);
            (_adapter as FileAdapter).RecordTimeStampReceived -= new EventHandler<DateTimeEventArgs>(FileCommunicator_RecordTimeStampReceived);
            _status = CommunicationStatus.DISCONNECTED;
        }
        #endregion

        /// <summary>
        /// Unlike the as-casts elsewhere, this direct cast throws InvalidCastException if the
        /// adapter is some other type.
        /// </summary>
        public void Move(DateTime dateTime)
        {
            ((FileAdapter)_adapter).Move(dateTime);
        }

        private void fileAdapter_ReplayEndReached(object sender, EventArgs e)
        {
            if (ReplayEndReached != null)
            {
                // Listeners receive this communicator as sender rather than the adapter.
                ReplayEndReached(this, e);
            }
        }

        private void FileCommunicator_RecordTimeStampReceived(object sender, DateTimeEventArgs e)
        {
            if (RecordTimeStampReceived != null)
            {
                RecordTimeStampReceived(this, e);
            }
        }

     
    }
}

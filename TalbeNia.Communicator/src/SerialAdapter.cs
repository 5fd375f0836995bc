using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics;

using TalbeNia.Shared;


namespace TalbeNia.Communicator
{
	/// <summary>
	/// Reads raw bytes from a COM port on a worker thread and passes each chunk on with its arrival
	/// time.
	/// </summary>
	public class SerialAdapter : NetworkAdapterBase
	{
		#region Define of data structures

		private SerialPort _serialDevice;
		private byte[] _receiveBuffer;

		#endregion
		#region Define of constructors

		public SerialAdapter(int baudRate, int port)
		{
			_serialDevice = new SerialPort();
			// Largest chunk a single Read can return.
			_receiveBuffer = new byte[12800];

			// Below are hard-coded for simplicity and reliability
			_serialDevice.BaudRate = baudRate;
			_serialDevice.DataBits = 8;
			_serialDevice.Parity = Parity.Even;
			_serialDevice.PortName = "COM" + port;
			_serialDevice.WriteTimeout = 3000;
			// Under Mono a Read blocked on a closed port reads whatever file takes its descriptor
			// next, so reads wait at most this long and the port closes between them.
			_serialDevice.ReadTimeout = 100;
		}
		#endregion

		#region Define of methods

		public override bool Open()
		{
			try
			{
				_serialDevice.Open();
			}
			catch (Exception)
			{
				return false;
			}

			// The read of the last opening may not have ended yet; a new worker then reads once it
			// has.
			if (_readThread.IsBusy)
			{
				_readThread = new BackgroundWorker();
				_readThread.WorkerSupportsCancellation = true;
				_readThread.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
			}
			_readThread.RunWorkerAsync();
			_isClosed = false;

			return true;
		}

		public override void Close()
		{
			Dispose();
		}

		public override void Dispose(bool manage)
		{
			if (_isClosed)
				return;

			_isClosed = true;

			if (manage)
			{
				_readThread.CancelAsync();
				lock (_receiveBuffer)
				{
					_serialDevice.Close();
				}
			}
		}

		public override bool Send(byte[] data, int length)
		{
			try
			{
				_serialDevice.Write(data, 0, length);
				Debug.WriteLineIf(false, "SND: " + ByteUtility.ToString(data, length, " "));
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Helper Methods

		/// <summary>
		///  멀티 쓰레딩에 의해 호출되는 데이터 피드백 처리 메서드
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks> ProgressChanged 이벤트 핸들러에 해당. OnDataReceive 이벤트 호출 </remarks>
		protected override void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			byte[] tmpData = ((byte[])e.UserState);

			OnDataReceived(new BytesReceiveEventArgs(tmpData, DateTime.Now));
		}

		protected override void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			base._backgroundWorker_DoWork(sender, e);

			if (Thread.CurrentThread.Name == null) Thread.CurrentThread.Name = "Serial Data Receiving Thread";

			Monitor.Enter(_serialDevice);
			while (((BackgroundWorker)sender).CancellationPending == false && _serialDevice.IsOpen)
			{
				try
				{
					byte[] data;
					lock (_receiveBuffer)
					{
						if (_serialDevice.IsOpen == false)
							break;
						// Read waits up to ReadTimeout for at least one byte. Errors, the timeout
						// included, are swallowed so the loop keeps reading until the port closes
						// or the worker is cancelled.
						int bytesRead = _serialDevice.Read(_receiveBuffer, 0, _receiveBuffer.Length);
						data = ByteUtility.SubBytes(_receiveBuffer, bytesRead);
					}

					// Raised directly on the worker thread, unlike FileAdapter, so subscribers
					// must not touch the UI without marshalling.
					OnDataReceived(new BytesReceiveEventArgs(data, DateTime.Now));
				}
				catch (TimeoutException)
				{
				}
				catch (Exception)
				{
					// Other errors come back at once, so the next read waits as long as a timeout.
					Thread.Sleep(_serialDevice.ReadTimeout);
				}
			}
			Monitor.Exit(_serialDevice);
		}

		#endregion
	}
}

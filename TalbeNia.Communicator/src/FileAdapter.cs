using System;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.IO.Ports;
using System.Text.RegularExpressions;

using TalbeNia.Shared;

namespace TalbeNia.Communicator
{
	/// <summary>
	/// Replays a recorded log as if it came from a device, pacing each packet by the gap between
	/// its recorded time and the previous one, divided by ReplaySpeed.
	/// </summary>
	public class FileAdapter : NetworkAdapterBase
	{
		#region Define of data structure

		private RecordFileHandler _fileHandler;
		private StreamReader _streamReader;
		private string _filePath;
		private int _replaySpeed;
		private DateTime _previousTimeStamp = DateTime.MinValue;
		private bool _isPaused = false;
		private bool _timeJumpRequested = false;
		private DateTime _requestedTimeToJump;
		private SerialPort _serialOut;

		private bool _isRedirectToSerial = false;

		public int ReplaySpeed
		{
			get { return _replaySpeed; }
			set { _replaySpeed = value; }
		}
		public DateTime StartTime { get { return _fileHandler.StartTime; } }
		public DateTime EndTime { get { return _fileHandler.EndTime; } }
		public bool IsPaused { get { return _isPaused; } set { _isPaused = value; } }

		#endregion

		#region Define of events

		public event EventHandler<DateTimeEventArgs> RecordTimeStampReceived;
		public event EventHandler ReplayEndReached;

		#endregion

		#region Define of constructors

		public FileAdapter(string filePath)
		{
			_filePath = filePath;
			_replaySpeed = 1;

			_fileHandler = new RecordFileHandler(_filePath);

			if (_isRedirectToSerial)
			{
				_serialOut = new SerialPort("COM1", 9600);
				_serialOut.DataBits = 8;
				_serialOut.Parity = Parity.Even;
				_serialOut.WriteTimeout = 3000;
				_serialOut.Open();
			}
		}

		#endregion

		#region Define of methods

		public override bool Open()
		{
			try
			{
				_streamReader = new StreamReader(_filePath);

				if (SetReaderPositionToStart() == false)
				{
					throw new Exception();
				}
			}
			catch (Exception)
			{
				if (_streamReader != null)
				{
					_streamReader.Dispose();
				}

				return false;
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
				// The read thread disposes the reader when it ends: under Mono a file closed on
				// another thread can still be read through its descriptor once a new file reuses it.
				_readThread.CancelAsync();
			}
		}

		/// <summary>
		/// Only records the target time; the read thread carries out the jump on its next record or
		/// during a wait.
		/// </summary>
		public void Move(DateTime dateTime)
		{
			_requestedTimeToJump = dateTime;
			_timeJumpRequested = true;
		}

		#endregion

		#region Helper methods

		/// <summary>
		///  멀티 쓰레딩에 의해 호출되는 데이터 피드백 처리 메서드
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks> ProgressChanged 이벤트 핸들러에 해당. OnDataReceive 이벤트 호출 </remarks>
		protected override void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the thread that started the worker, so handlers of DataReceived and
			// RecordTimeStampReceived can touch the UI.
			BackgroundWorkerParameter param = (BackgroundWorkerParameter)e.UserState;

			OnDataReceived(new BytesReceiveEventArgs(param.Data, param.TimeStamp));

			if (_isRedirectToSerial)
			{
				_serialOut.Write(param.Data, 0, param.Data.Length);
			}

			if (RecordTimeStampReceived != null)
			{
				RecordTimeStampReceived(this, new DateTimeEventArgs(param.TimeStamp));
			}
		}

		protected override void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			base._backgroundWorker_DoWork(sender, e);

			// Any exception inside DoWork makes it return false, which ends the loop and closes
			// the adapter.
			while (_readThread.CancellationPending == false && DoWork())
			{
				//Processes
			}

			_streamReader.Dispose();
			Close();
		}

		public override bool Send(byte[] data, int length)
		{
			return false;
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Skips any header and leaves the reader on the first RCV/, SND/ or NOISE/ line. Returns
		/// false when no such line exists, which makes Open fail.
		/// </summary>
		private bool SetReaderPositionToStart()
		{
			int bytePos = 0;
			bool retVal = false;

			while (_streamReader.EndOfStream == false)
			{
				string tmpData = _streamReader.ReadLine();

				if (tmpData.Contains("RCV/") || tmpData.Contains("SND/") || tmpData.Contains("NOISE/"))
				{
					// The reader has buffered past this line, so the base stream is rewound to the
					// line's first byte and the buffer discarded; the next ReadLine then returns
					// this record again.
					_streamReader.BaseStream.Seek(bytePos, SeekOrigin.Begin);
					_streamReader.DiscardBufferedData();

					retVal = true;
					break;
				}

				bytePos += Encoding.UTF8.GetByteCount(tmpData);
				// Adds 2 for the CRLF that ReadLine strips, so bytePos stays a byte offset only
				// for files with two-byte line endings.
				bytePos += 2;
			}

			return retVal;
		}

		private bool DoWork()
		{
			while (IsPaused && _readThread.CancellationPending == false)
			{
				Thread.Sleep(100);
			}

			// A jump takes effect only here, between records. The previous timestamp is taken from
			// the handler so the next record is not dropped as older and the first wait after the
			// jump is measured from the new point.
			if (_timeJumpRequested)
			{
				// Set StreamReader position. Don't use Reader.Seek() because it drops reader resource.
				_streamReader.BaseStream.Position = _fileHandler.SearchTimeInFile(_requestedTimeToJump);
				_streamReader.DiscardBufferedData();

				_previousTimeStamp = _fileHandler.tmpPrevTime;

				_timeJumpRequested = false;
			}


			try
			{
				string line = ReadLine();

				// At end of file the adapter pauses and raises ReplayEndReached once; it reads on
				// when resumed.
				if (line == "EOF")
				{
					_isPaused = true;

					if (ReplayEndReached != null)
					{
						ReplayEndReached(this, null);
					}

					return true;
				}

				if (line == string.Empty)
				{
					return true;
				}

				DateTime timeStamp = _fileHandler.GetLineTime(line);
				string[] token = line.Split(new char[] { '/' }, 3);
				string packet = token[2];
				// Records older than the last one sent are skipped, so a log that steps back in
				// time never waits a negative gap.
				if (RecordFileHandler.CheckValidPacket(packet) == false || timeStamp < _previousTimeStamp)
				{
					return true;
				}

				#region  >>>>>>>>> ReplaySpeed 처리

				// 한 패킷이output될 시간 간격을 replaySpeed만큼 하향조정해서 대기함.
				// 즉, replaySpeed가 1이면 원래 속도로 재생되고 2이면 2배 빨리 재생됨.
				// ex> 06:24:03.774과 06:24:03.861 사이의 패킷의 경우 replaySpeed=1 일떈
				//		 87을 반환하지만 replaySpeed=2일때는 43을, replaySpeed=4일때는 21이 반환됨
				if (_previousTimeStamp > DateTime.MinValue)
				{
					TimeSpan timeGap = timeStamp - _previousTimeStamp;

					if (timeGap.Ticks > 0)
					{
						/* 약간 딜레이 되는거에 대한 문제는 아래처럼 처리해보지만
						 *  loop내에서 or 다른 함수 내에서 thread.sleep을 2ms나 하게되면 실제로는 3ms~4ms만큼 지연되기 때문에 '딜레이'문제가 생김.
						 *  완벽하게 하려면 ThreadLibrary를 사용해야함.
						*/
						int totalGap = Convert.ToInt32(timeGap.TotalMilliseconds) / _replaySpeed;

						long i = 0;
						int perLoop = 2;
						while (totalGap>i)
						{
							Thread.Sleep(perLoop);
							i += perLoop;

							// Polling the jump flag in 2 ms steps lets Move, or Close, cut a long wait short.
							if (_timeJumpRequested || _readThread.CancellationPending)
							{
								break;
							}
						}
					}
				}

				#endregion

				InvokeReceivedEvent(packet, timeStamp);

				_previousTimeStamp = timeStamp;

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private string ReadLine()
		{
			char[] charsToTrim = { '\t', ' ', '\0', '\r', '\n' };
			string timeRegEx = @"\d{2}:\d{2}:\d{2}.\d{2}";

			if (_streamReader.EndOfStream == true)
			{
				return "EOF";
			}

			string line = _streamReader.ReadLine();

			// Only RCV and NOISE lines are replayed; SND lines are returned as empty and skipped.
			if (line.IndexOf("RCV") != 0 && line.IndexOf("NOISE") != 0)
			{
				return string.Empty;
			}

			// Limits the split to 3 parts so any '/' inside the packet text stays in the packet.
			string[] tokenList = line.Split(new char[] { '/' }, 3);
			if (tokenList.Length < 3)
			{
				return string.Empty;
			}
			string tokenDir = tokenList[0];
			string tokenTime = tokenList[1];
			string tokenPacket = tokenList[2];

			try
			{
				if (_fileHandler.IsEncrypted)
				{
					tokenPacket = CryptoAES.Decrypt(tokenPacket, "ENCRYPTION_KEY_PLACEHOLDER");
				}

				tokenPacket = tokenPacket.TrimEnd(charsToTrim);
			}
			catch (Exception)
			{
				return string.Empty;
			}

			if (Regex.IsMatch(tokenTime, timeRegEx) == false || RecordFileHandler.CheckValidPacket(tokenPacket) == false)
			{
				return string.Empty;
			}

			return tokenDir + "/" + 
					tokenTime + "/" + tokenPacket;
		}

		private void InvokeReceivedEvent(string packet, DateTime timeStamp)
		{
			BackgroundWorkerParameter param = new BackgroundWorkerParameter();
			param.Data = ByteUtility.ConvertToByte(packet);
			param.TimeStamp = timeStamp;

			_readThread.ReportProgress(1, param);
		}

		#endregion

		private struct BackgroundWorkerParameter
		{
			public byte[] Data;
			public DateTime TimeStamp;
		}
	}
}

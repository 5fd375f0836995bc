using System;
using System.Collections.Generic;
using System.Diagnostics;

using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Communicator.NASA
{
	/// <summary>
	/// Splits an adapter's byte stream into packets. Each 0x34 byte is treated as a possible packet
	/// end, and earlier positions are tried as the start until NPacket accepts the bytes.
	/// </summary>
	public class NPacketTokenizer
	{
		#region Data Structure Define

		private enum State
		{
			Buffering = 0,
			BufferFull = 1,
			EtxFound = 2,
			StxFound = 3,
		}

		private State _state;
		private int _stxFindingIndex;
		private DateTime _currentTime;
		private NetworkAdapterBase _adapter;
		private NRingBuffer _rbuffer;

		public event EventHandler<BytesReceiveEventArgs> PacketReceived;
		public event EventHandler<BytesReceiveEventArgs> UndefinedDataReceived;

        public NetworkAdapterBase Adapter
        {
            get
            {
                return _adapter;
            }
            // Moves the subscription to the new adapter so that two adapters never feed the same
            // buffer.
            set
            {
                if (_adapter != null && _adapter != value)
                {
                    _adapter.DataReceived -= new EventHandler<BytesReceiveEventArgs>(_adapter_DataReceived);
                }
                
                _adapter = value;

                if (_adapter != null)
                {
                    _adapter.DataReceived += new EventHandler<BytesReceiveEventArgs>(_adapter_DataReceived);
                }
            }
        }

		#endregion

		#region Constructors

		public NPacketTokenizer()
		{
			// 1500 bytes is the most that can be held while no valid packet ends; after that, the
			// oldest byte is dropped and reported as undefined data.
			_rbuffer = new NRingBuffer(NPacket.MaxSize);
			_rbuffer.Clear();
			EnterBufferingState();
		}
		#endregion
		#region StateMachine-related

		private void EnterBufferingState()
		{
			_state = State.Buffering;
			_stxFindingIndex = _rbuffer.Base;
		}

		/// <summary>
		/// The state stays Buffering; only one byte is dropped, so each further byte evicts one
		/// more.
		/// </summary>
		private void EnterBufferFullState()
		{
			// Buffer 중에 가장 묵은 1 byte를 제거한다.
			byte[] droppedBytes = _rbuffer.Remove(1);
			_stxFindingIndex++;

			if (UndefinedDataReceived != null)
			{
				UndefinedDataReceived(this, new BytesReceiveEventArgs(droppedBytes, _currentTime));
			}
		}

		private void EnterEtxFoundState()
		{
			_state = State.EtxFound;

			// The search runs from the current start candidate for the next start byte.
			// When nothing is found, the buffered bytes are kept and scanning waits for the next
			// 0x34.
			_stxFindingIndex = _rbuffer.FindIndex(_stxFindingIndex, NPacket.Start);
			if (_stxFindingIndex >= 0)
			{
				EnterStxFoundState();
			}
			else
			{
				EnterBufferingState(); // Reset to buffering state
			}
		}

		private void EnterStxFoundState()
		{
			_state = State.StxFound;

			Debug.Assert(_stxFindingIndex >= 0);
            
            byte[] candidatePcktBytes = _rbuffer.Read(_stxFindingIndex, _rbuffer.Position); 
            
			if (NPacket.CheckValidPacket(candidatePcktBytes))
			{
				Debug.Assert(_stxFindingIndex >= _rbuffer.Base);

				// If (candidate != buffer base) 앞뒤로 추가 패킷이 붙은 경우
				//  - buffer.stxIndex 부터 이전 byte가 packet의 stx임
				//  - _buffer.index <= EtxIndex
				//  - buffer.stxIndex가 buffer.base보다 크거나 같음
				if (_stxFindingIndex > _rbuffer.Base)
				{
                    if (UndefinedDataReceived != null)
                    {
                        // Valid한 패킷 앞에 message가 있다는 뜻이므로 UndefinedDataReceived를 호출
                        UndefinedDataReceived(this, new BytesReceiveEventArgs(_rbuffer.Read(_rbuffer.Base, _stxFindingIndex - 1), _currentTime));
                    }
				}

				if (PacketReceived != null)
				{
					PacketReceived(this, new BytesReceiveEventArgs(candidatePcktBytes, _currentTime));
				}

				// Anything after the packet end was not yet written, so clearing loses no data.
				_rbuffer.Clear();
				EnterBufferingState();
			}
			else
			{
				// Tries the next start position, recursing once per rejected candidate.
				_stxFindingIndex++;
				EnterEtxFoundState();
			}
		}
		#endregion

		void _adapter_DataReceived(object sender, BytesReceiveEventArgs e)
		{
			_currentTime = e.TimeStamp;

			{
				byte b;
				byte[] data = e.Data;

				for (int i = 0; i < data.Length; i++)
				{
					b = data[i];
					_rbuffer.Write(b);

					// -- StateMachine를 구동하는 Routine임 -- //
					if (_state == State.Buffering)
					{
						// Only a 0x34 byte starts a search, so a packet is recognised only when
						// the byte that completes it is 0x34.
						if (b == NPacket.End)
						{
							EnterEtxFoundState();
						}
						else if (_rbuffer.Count == _rbuffer.Size)
						{
							EnterBufferFullState();
						}
					}

					// 실수로 State변화를 누락시킨 경우 Buffering 상태로 되돌림
					else
					{
						Debug.WriteLine("df");
						EnterBufferingState();
					}
				}
			}
		}
	}
}

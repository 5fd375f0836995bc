/*
 * Carries one request packet through a transaction, together with its priority, async flag, result
 * and a free Tag. It exposes two auto-reset wait handles and a finish event whose subscriptions
 * are locked on the instance.
 */
using System;
using System.Threading;

using TalbeNia.Shared.NASA;

namespace TalbeNia.Communicator.NASA
{
	public enum CrpState
	{
		/// <summary>
		/// TimeOut and Fail share Failed's value, while Success and Done share Responded's value,
		/// so comparisons cannot tell the aliases apart.
		/// </summary>
		Initial, InQueue, WaitingResponse, Responded, Failed, TimeOut = Failed, Success = Responded, Done = Responded, Fail = Failed
	}
	public enum CrpPriority
	{
		System = 10,
		Foreground = 5,
		Background = 0
	}

	public class Crp
	{
		private NPacket _requestPacket;
		private CrpResult _crpResult;
		private object _tag;

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public AutoResetEvent TransactionFinishWaitHandle;
		public AutoResetEvent ResponseWaitHandle;

		private event EventHandler _transactionFinish;
		public event EventHandler TransactionFinish
		{
			add
			{
				lock (this)
				{
					_transactionFinish += value;
				}
			}
			remove
			{
				lock (this)
				{
					_transactionFinish -= value;
				}
			}
		}

		public Crp(NPacket packet)
		{
			_requestPacket = packet;
			TransactionFinishWaitHandle = new AutoResetEvent(false);
			ResponseWaitHandle = new AutoResetEvent(false);
		}

		private bool _isAsync = false;
		private CrpPriority _priority = CrpPriority.Background;

		public bool IsAsync
		{
			get { return _isAsync; }
			set { _isAsync = value; }
		}

		public NPacket RequestPacket
		{
			get { return _requestPacket; }
			set { _requestPacket = value; }
		}

		public CrpPriority Priority
		{
			get { return _priority; }
			set { _priority = value; }
		}

		public CrpResult Result
		{
			get { return _crpResult; }
			set { _crpResult = value; }
		}

		public void RaiseTransactionFinishEvent()
		{
			// Copying the delegate first means a handler removed on another thread between the
			// null check and the call cannot cause a null invocation.
			EventHandler transactionFinish = _transactionFinish;
			if (transactionFinish != null)
			{
				transactionFinish(this, new EventArgs());
			}
		}
	}

}

/*
 * Carries the outcome of one request/response transaction: its state, an error reason and the
 * response packet. In the send loop, a request that runs out of retries gets a Failed result. The
 * receive handler gives a request a Responded result that holds the matching packet.
 */
using System;
using TalbeNia.Shared.NASA;
using TalbeNia.Shared;

namespace TalbeNia.Communicator.NASA
{
    /// <summary>
    /// Request, Response 결과
    /// </summary>
    public class CrpResult
    {
        CrpState _state;
        String _errorReason;
        NPacket _responsePacket;

        /// <summary>
        /// Only the state is set here, so ErrorReason and ResponsePacket stay null until they are
        /// assigned.
        /// </summary>
        public CrpResult(CrpState state)
        {
            _state = state;
        }

        public NPacket ResponsePacket
        {
            get { return _responsePacket; }
            set { _responsePacket = value; }
        }

        public CrpState State
        {
            get { return _state; }
            set { _state = value; }
        }

        public String ErrorReason
        {
            get { return _errorReason; }
            set { _errorReason = value; }
        }
    }
}

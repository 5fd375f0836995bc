/*
 * Carries a device error history service state and an untyped parameter to event handlers, as
 * public fields set by the constructor.
 */
using System;

namespace TalbeNia.Service
{
    public class DeviceErrorHistoryStateEventArgs : EventArgs
    {
        public DeviceErrorHistoryServiceState State;
        public Object Parameter;
        public DeviceErrorHistoryStateEventArgs(DeviceErrorHistoryServiceState state, Object parameter)
        {
            State = state;
            Parameter = parameter;
        }
    }
}

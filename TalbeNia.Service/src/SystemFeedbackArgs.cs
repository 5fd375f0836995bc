/*
 * Carries a service's feedback to the window: the message, what kind of feedback it is, the unit
 * it concerns and a progress figure, all fixed once built. The two-argument constructor leaves the
 * unit null and the progress at zero. The file also declares the states an error-history request
 * passes through.
 */
using System;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Service
{
    public enum SystemFeedbackContext
    {
        Message, User, Alert, Failure, DownloadCompleted
    }

    /// <summary>A service's progress or result, for the window.</summary>
    public class SystemFeedbackArgs : EventArgs
    {
        public string SystemMessage { get; private set; }
        public SystemFeedbackContext Context { get; private set; }
        /// <summary>The unit the message is about; null when it is about none.</summary>
        public NAddress TargetAddress { get; private set; }
        public int Progress { get; private set; }

        public SystemFeedbackArgs(string message, SystemFeedbackContext context) : this(message, context, null, 0)
        {
        }

        public SystemFeedbackArgs(string message, SystemFeedbackContext context, NAddress targetAddress, int progress)
        {
            SystemMessage = message;
            Context = context;
            TargetAddress = targetAddress;
            Progress = progress;
        }
    }

    public enum DeviceErrorHistoryServiceState
    {
        Requesting, Received, Finished, Failed
    }
}

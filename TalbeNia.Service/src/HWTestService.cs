using TalbeNia.Communicator.NASA;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Service
{
    /// <summary>Sends the hardware test's commands over the live link.</summary>
    public class HWTestService
    {
        public CrpResult NSend(NPacket packet)
        {
            return ServiceManager.CommunicationService.NSend(packet);
        }

        /// <summary>Ends the test. The live link belongs to the window and stays open.</summary>
        public void closeService()
        {
        }
    }
}

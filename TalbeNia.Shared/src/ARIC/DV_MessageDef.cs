namespace TalbeNia.Shared.ARIC
{
    /// <summary>
    /// Messages of a unit's boot loader, used by the firmware update. Bits 10-9 of each number
    /// give its width on the wire, as for every message (see NPacket).
    /// </summary>
    public enum DV_MessageDef : ushort
    {
        MSG_ACK_RESPONSIVENESS = 0x0010,
        MSG_CHANGE_2_UPDATE_MODE = 0x0011,
        MSG_RESET = 0x0012,
        MSG_READ_RESET_TYPE = 0x0013,
        MSG_CHECK_2_UPDATE_CRC = 0x0210,
        MSG_MODEL = 0x0410,
        MSG_DOWNLOAD_DATA = 0x0610
    }
}

namespace Utility
{
    /// <summary>Why the unit last reset, as MSG_READ_RESET_TYPE reports it.</summary>
    public enum ResetType
    {
        Undefined = 0, SystemResetEraseData = 1
    }
}

using System;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Shared
{
    /// <summary>One value decoded from a unit's packet by the rule file.</summary>
    public class DataEntity
    {
        public string ID;
        /// <summary>NaN when the entity has no numeric value.</summary>
        public double NumericValue = double.NaN;
        private string _textValue = string.Empty;
        /// <summary>The text; an entity with a number and no text reads as the number.</summary>
        public string TextValue { get { return string.IsNullOrEmpty(_textValue) && !double.IsNaN(NumericValue) ? NumericValue.ToString() : _textValue; } set { _textValue = value; } }
        public NAddress NSenderAddress;
        public NAddress NDestAddress;
        public MeasureType Unit;
        public DateTime TimeStamp;
        public bool outOFRange;
        public NCommand NCommandPacket = new NCommand();

        public DataEntity Clone()
        {
            DataEntity clone = (DataEntity)MemberwiseClone();
            clone.NCommandPacket = new NCommand { PacketType = NCommandPacket.PacketType, PacketNumber = NCommandPacket.PacketNumber };
            return clone;
        }
    }

    public class BytesReceiveEventArgs : EventArgs
    {
        public byte[] Data { get; private set; }
        public DateTime TimeStamp { get; private set; }

        public BytesReceiveEventArgs(byte[] data, DateTime timeStamp)
        {
            Data = data;
            TimeStamp = timeStamp;
        }
    }

    public class DataEntityEventArgs : EventArgs
    {
        public DataEntity DataEntity { get; private set; }

        public DataEntityEventArgs(DataEntity entity)
        {
            DataEntity = entity;
        }
    }

    public class NPacketReceivedEventArgs : EventArgs
    {
        public NPacket Packet { get; private set; }
        public DateTime TimeStamp { get; private set; }

        public NPacketReceivedEventArgs(NPacket packet, DateTime timeStamp)
        {
            Packet = packet;
            TimeStamp = timeStamp;
        }
    }

    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; private set; }

        public DateTimeEventArgs(DateTime dateTime)
        {
            DateTime = dateTime;
        }
    }

    /// <summary>State of a link. The window's terms and the communicator's share one set.</summary>
    public enum CommunicationStatus
    {
        Closed, Opened, Running, Paused, FAILED_INITIALIZE, Connected, Receiving, Resend,
        Disconnected, GETTING = Running, DISCONNECTED = Disconnected
    }

    /// <summary>What a raw backup records: the project, the program's version and where.</summary>
    public class BackupInfo
    {
        public string ModelKey;
        public string Version;
        public string BackupDirectory;
        public string ModelName { get; set; }
    }

    /// <summary>Kept for the communicator's ReceivePacketType property.</summary>
    public class ReceivePacketType
    {
    }
}

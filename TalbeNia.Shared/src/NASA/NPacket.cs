using System;
using System.Collections.Generic;

namespace TalbeNia.Shared.NASA
{
    /// <summary>
    /// One frame of the unit protocol. Wire layout (multi-byte fields big-endian):
    /// <code>
    ///  0      0x32 start byte
    ///  1..2   frame length, start and end byte included
    ///  3..5   source address (class, channel, address)
    ///  6..8   destination address
    ///  9      packet type (high nibble), data type (low nibble)
    ///  10     packet number; a reply echoes the request's
    ///  11     message count
    ///  12..   message sets: message number (2 bytes), then its value, whose width comes from
    ///         bits 10-9 of the message number: 0 = 1 byte, 1 = 2 bytes, 2 = 4 bytes,
    ///         3 = structure (2-byte length, then the bytes)
    ///  n-3..  CRC-16 CCITT (initial 0) over bytes 1 .. n-4
    ///  n-1    0x34 end byte
    /// </code>
    /// Frames are at most 1500 bytes, the size of the tokenizer's buffer.
    /// </summary>
    public class NPacket
    {
        public const byte Start = 0x32, End = 0x34;
        public const int HeaderSize = 12, MaxSize = 1500;
        private static byte _nextPacketNumber;

        public NCommand Command { get; private set; }
        public NAddress Sa { get; set; }
        public NAddress Da { get; set; }
        public NDataType DataType { get; set; }
        public List<NMessageSet> MessageSetList { get; set; }
        /// <summary>Time in ms to wait for the reply.</summary>
        public int TimeOut { get; set; }
        public bool SkipPreamble { get; set; }

        public NPacket()
        {
            Command = new NCommand();
            MessageSetList = new List<NMessageSet>();
            Sa = NAddress.GetMyAddress();
            TimeOut = 500;
        }

        public static NPacket Create(NAddress dest, NPacketType type, NDataType dataType)
        {
            NPacket packet = new NPacket();
            packet.Da = dest;
            packet.DataType = dataType;
            packet.Command.PacketType = type;
            packet.Command.PacketNumber = _nextPacketNumber++;
            return packet;
        }

        public static NPacket Create(NAddress dest, NPacketType type, NDataType dataType, NMessageSet messageSet)
        {
            NPacket packet = Create(dest, type, dataType);
            packet.MessageSetList.Add(messageSet);
            return packet;
        }

        public static NPacket Create(NAddress dest, NPacketType type, NDataType dataType, ushort messageNumber, int value)
        {
            return Create(dest, type, dataType, new NMessageSet(messageNumber, value));
        }

        public static NPacket Create(NAddress dest, NPacketType type, NDataType dataType, ushort messageNumber, byte[] structure)
        {
            return Create(dest, type, dataType, new NMessageSet(messageNumber) { Structure = structure });
        }

        public byte[] Encode()
        {
            List<byte> bytes = new List<byte> { Start, 0, 0 };
            bytes.AddRange(Sa.ToBytes());
            bytes.AddRange(Da.ToBytes());
            bytes.Add((byte)(((int)Command.PacketType << 4) | ((int)DataType & 0x0F)));
            bytes.Add(Command.PacketNumber);
            bytes.Add((byte)MessageSetList.Count);
            foreach (NMessageSet set in MessageSetList)
            {
                bytes.Add((byte)(set.MessageNumber >> 8));
                bytes.Add((byte)set.MessageNumber);
                int width = NMessageSet.GetWidth(set.MessageNumber);
                if (width == 0)
                {
                    byte[] structure = set.Structure ?? new byte[0];
                    bytes.Add((byte)(structure.Length >> 8));
                    bytes.Add((byte)structure.Length);
                    bytes.AddRange(structure);
                }
                else
                {
                    for (int shift = (width - 1) * 8; shift >= 0; shift -= 8)
                        bytes.Add((byte)(set.MsgValue >> shift));
                }
            }
            int length = bytes.Count + 3;
            bytes[1] = (byte)(length >> 8);
            bytes[2] = (byte)length;
            ushort crc = new Crc16Ccitt(InitialCrcValue.Zeros).ComputeChecksum(bytes.GetRange(1, bytes.Count - 1).ToArray());
            bytes.Add((byte)(crc >> 8));
            bytes.Add((byte)crc);
            bytes.Add(End);
            return bytes.ToArray();
        }

        /// <summary>
        /// True when the bytes are exactly one frame: start and end bytes, the length field equal
        /// to the slice's length, a matching CRC and message sets that fill the frame.
        /// </summary>
        public static bool CheckValidPacket(byte[] frame)
        {
            if (frame == null || frame.Length < HeaderSize + 3 || frame.Length > MaxSize) return false;
            if (frame[0] != Start || frame[frame.Length - 1] != End) return false;
            if (((frame[1] << 8) | frame[2]) != frame.Length) return false;
            byte[] body = new byte[frame.Length - 4];
            Array.Copy(frame, 1, body, 0, body.Length);
            ushort crc = new Crc16Ccitt(InitialCrcValue.Zeros).ComputeChecksum(body);
            if (((frame[frame.Length - 3] << 8) | frame[frame.Length - 2]) != crc) return false;
            return ReadMessageSets(frame) != null;
        }

        public static NPacket Decode(byte[] frame)
        {
            NPacket packet = new NPacket();
            packet.Sa = new NAddress(frame[3], frame[4], frame[5]);
            packet.Da = new NAddress(frame[6], frame[7], frame[8]);
            packet.Command.PacketType = (NPacketType)(frame[9] >> 4);
            packet.DataType = (NDataType)(frame[9] & 0x0F);
            packet.Command.PacketNumber = frame[10];
            packet.MessageSetList = ReadMessageSets(frame);
            return packet;
        }

        private static List<NMessageSet> ReadMessageSets(byte[] frame)
        {
            List<NMessageSet> sets = new List<NMessageSet>();
            int end = frame.Length - 3;
            int i = HeaderSize;
            for (int n = 0; n < frame[11]; n++)
            {
                if (i + 2 > end) return null;
                NMessageSet set = new NMessageSet((ushort)((frame[i] << 8) | frame[i + 1]));
                i += 2;
                int width = NMessageSet.GetWidth(set.MessageNumber);
                if (width == 0)
                {
                    if (i + 2 > end) return null;
                    int length = (frame[i] << 8) | frame[i + 1];
                    i += 2;
                    if (i + length > end) return null;
                    set.Structure = new byte[length];
                    Array.Copy(frame, i, set.Structure, 0, length);
                    i += length;
                }
                else
                {
                    if (i + width > end) return null;
                    int value = 0;
                    for (int k = 0; k < width; k++) value = (value << 8) | frame[i + k];
                    set.MsgValue = value;
                    i += width;
                }
                sets.Add(set);
            }
            return i == end ? sets : null;
        }

        public override string ToString()
        {
            return Sa + ">" + Da + " " + Command.PacketType + " #" + Command.PacketNumber + " sets:" + MessageSetList.Count;
        }
    }

    /// <summary>The command part of a packet.</summary>
    public class NCommand
    {
        public NPacketType PacketType { get; set; }
        public byte PacketNumber { get; set; }
        /// <summary>Send once, without the communicator's retries.</summary>
        public bool IsTryOnce { get; set; }
        public int RetryCount { get; set; }
    }

    public class NMessageSet
    {
        public ushort MessageNumber { get; private set; }
        public int MsgValue { get; set; }
        /// <summary>The bytes of a structure message; null for a value message.</summary>
        public byte[] Structure { get; set; }

        public NMessageSet(ushort messageNumber)
        {
            MessageNumber = messageNumber;
        }

        public NMessageSet(ushort messageNumber, int value) : this(messageNumber)
        {
            MsgValue = value;
        }

        /// <summary>Value width in bytes from bits 10-9 of the message number; 0 for a structure.</summary>
        public static int GetWidth(ushort messageNumber)
        {
            return new[] { 1, 2, 4, 0 }[(messageNumber >> 9) & 3];
        }
    }

    public enum NPacketType
    {
        Nonsense = 0, Command = 1, COMMAND = Command, Response = 2, REPORT = 3, WriteOrExecute = 4, NormalReadWriteRequest = 5
    }

    public enum NDataType
    {
        NONE = 0, Read = 1, Write = 2, Enum = 3, Data = 4, EEPRom = 5, MicomInside = 6, COMM = 7, STRUCT = 8
    }
}

/*
 * Models a unit's three-byte address and the tool's own address. The static MyChannel and
 * MySetAddress are shared across the process, and GetMyAddress builds the tool address from them.
 * Each broadcast property returns a new object on every read. Key packs the three bytes into one
 * integer for comparisons, while Parse and ToString convert to and from the dotted hex form.
 */
using System;
using System.Globalization;

namespace TalbeNia.Shared.NASA
{
    /// <summary>
    /// A unit's address on the line: class, channel and address, one byte each, written
    /// "20.00.01" (hex). 0xFF in the channel or address matches every unit of the class.
    /// </summary>
    public class NAddress
    {
        public enum AddressClass : byte
        {
            OutdoorUnit = 0x10, Indoor = 0x20, ExtendedIndoorUnit_X20 = 0x21, Tool = 0x62, Module = 0xB0, Self = 0xFE, All = 0xFF
        }

        /// <summary>
        /// Process-wide; GetMyAddress reads the current values each time it is called.
        /// </summary>
        public static byte MyChannel { get; set; } = 0xFF;
        public static byte MySetAddress { get; set; } = 0;

        /// <summary>
        /// A new object per read, so two reads are never the same reference; compare by Key
        /// instead.
        /// </summary>
        public static NAddress AllBroadCast { get { return new NAddress((byte)AddressClass.All, 0xFF, 0xFF); } }
        public static NAddress SelfBroadCast { get { return new NAddress((byte)AddressClass.Self, 0xFF, 0xFF); } }
        public static NAddress ModuleBroadCast { get { return new NAddress((byte)AddressClass.Module, 0xFF, 0xFF); } }
        public static NAddress SetBoradCastIndoor { get { return new NAddress((byte)AddressClass.Indoor, 0xFF, 0xFF); } }
        public static NAddress SetBoradCastOutdoor { get { return new NAddress((byte)AddressClass.OutdoorUnit, 0xFF, 0xFF); } }

        private readonly byte _class;

        public byte Channel { get; private set; }
        public byte Address { get; private set; }
        public AddressClass Class { get { return (AddressClass)_class; } }
        /// <summary>
        /// Class takes bits 16 to 23, channel 8 to 15 and address 0 to 7, so 20.00.01 gives
        /// 0x200001.
        /// </summary>
        public int Key { get { return (_class << 16) | (Channel << 8) | Address; } }

        public NAddress(byte addressClass, byte channel, byte address)
        {
            _class = addressClass;
            Channel = channel;
            Address = address;
        }

        /// <summary>The tool's own address, from the layer chosen in SettingMyAddress.</summary>
        public static NAddress GetMyAddress()
        {
            return new NAddress((byte)AddressClass.Tool, MyChannel, MySetAddress);
        }

        public static NAddress Parse(string text)
        {
            string[] parts = text.Split('.');
            // Each part is read as hex, so "20.00.0A" gives class 0x20, channel 0 and address 10;
            // fewer than three parts throws and extra parts are ignored.
            Func<int, byte> part = i => byte.Parse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new NAddress(part(0), part(1), part(2));
        }

        public byte[] ToBytes()
        {
            return new[] { _class, Channel, Address };
        }

        public override string ToString()
        {
            // Lower-case, two digits per byte, which Parse reads back unchanged.
            return string.Format("{0:x2}.{1:x2}.{2:x2}", _class, Channel, Address);
        }
    }
}

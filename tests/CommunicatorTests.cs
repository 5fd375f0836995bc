/*
 * Exercises the packet path without a link. A packet is built and encoded as the indoor unit would
 * send it, then pushed through the program's tokenizer and parser by a test adapter, and the
 * resulting entities or discarded noise bytes are checked. The constructor runs RuleFiles.Install,
 * so every test parses with the installed rule files. The last test checks how the ring buffer
 * searches once older bytes have been overwritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalbeNia.Communicator;
using TalbeNia.Communicator.NASA;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;
using Xunit;

namespace TalbeNia.Tests
{
    public class CommunicatorTests
    {
        public CommunicatorTests()
        {
            RuleFiles.Install();
        }

        /// <summary>
        /// Source address given to every test packet; the first test expects parsed entities to
        /// report it as their sender.
        /// </summary>
        internal static readonly NAddress Indoor = new NAddress(0x20, 0x00, 0x01);

        /// <summary>A packet as a unit sends it: from the unit to the tool.</summary>
        internal static byte[] FromUnit(params NMessageSet[] sets)
        {
            // The packet is created with the tool's own address and then given Indoor as its
            // source, so it reads as sent from the unit.
            NPacket packet = NPacket.Create(NAddress.GetMyAddress(), NPacketType.Response, NDataType.Data);
            packet.Sa = Indoor;
            packet.MessageSetList.AddRange(sets);
            return packet.Encode();
        }

        /// <summary>Feeds bytes through the program's tokenizer and parser, returning the entities and the noise.</summary>
        internal static List<DataEntity> Parse(byte[] bytes, List<byte[]> noise = null)
        {
            var adapter = new UnitTestAdapter();
            var tokenizer = new NPacketTokenizer { Adapter = adapter };
            if (noise != null) tokenizer.UndefinedDataReceived += (s, e) => noise.Add(e.Data);
            var parser = new NPacketParser { PacketTokenizer = tokenizer };
            var entities = new List<DataEntity>();
            parser.EntityReceived += (s, e) => entities.Add(e.DataEntity);
            // The list is returned as soon as Open returns, so only entities raised while Open
            // runs are counted.
            adapter.Open(bytes);
            return entities;
        }

        [Fact]
        public void EncodedPacketParsesIntoEntities()
        {
            // Mode 1 (cool), fan 0x200, 24.5 °C: the layout EmptyRoomControlDialog writes.
            var entities = Parse(FromUnit(new NMessageSet(0x40BD, 1), new NMessageSet(0x4418, 1 + 0x200 + (245 << 16))));

            Assert.Equal("Enable", entities.First(e => e.ID == "ENUM_IN_EMPTY_ROOM_CONTROL_USED").TextValue);
            Assert.Equal(24.5, entities.First(e => e.ID == "VAR_in_Empty_Room_Set_Temp").NumericValue);
            Assert.Equal(Indoor.Key, entities[0].NSenderAddress.Key);
        }

        [Fact]
        public void TruncatedOrCorruptedFrameIsDroppedAsNoise()
        {
            byte[] good = FromUnit(new NMessageSet(0x40BD, 1));
            byte[] corrupted = (byte[])good.Clone();
            // Flipping one bit keeps the frame's length and end byte but spoils its content.
            corrupted[12] ^= 0x01;
            // Four bytes are cut and the end byte is appended again, so this frame still ends like
            // a packet but is short.
            byte[] truncated = good.Take(good.Length - 4).Concat(new byte[] { NPacket.End }).ToArray();
            var noise = new List<byte[]>();

            var entities = Parse(truncated.Concat(corrupted).Concat(good).ToArray(), noise);

            Assert.Single(entities, e => e.ID == "ENUM_IN_EMPTY_ROOM_CONTROL_USED");
            // Every byte of the two bad frames, and none of the good one, must be reported as
            // noise, so parsing has to pick up again at the good frame.
            Assert.Equal(truncated.Length + corrupted.Length, noise.Sum(n => n.Length));
            Assert.False(NPacket.CheckValidPacket(new byte[] { 0x32, 0x00, 0x34 }));
        }

        [Fact]
        public void RingBufferSearchFromAnOverwrittenPositionFindsOnlyHeldBytes()
        {
            var buffer = new NRingBuffer(4);
            // Six writes into four slots keep only the bytes 3 to 6, at running positions 2 to 5.
            foreach (byte b in new byte[] { 1, 2, 3, 4, 5, 6 }) buffer.Write(b);

            // The search starts at position 0, which has been overwritten, and still returns
            // position 4, where the held byte 5 sits.
            Assert.Equal(4, buffer.FindIndex(0, 5));
            // Even a start of -1 yields the running position 5 of the byte 6.
            Assert.Equal(5, buffer.FindIndex(-1, 6));
        }
    }
}

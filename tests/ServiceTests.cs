using System.IO;
using System.Linq;
using TalbeNia.Service;
using TalbeNia.Shared.IO;
using Xunit;

namespace TalbeNia.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void HexToBinPlacesRecordsAtTheirAddresses()
        {
            string hex = Path.GetTempFileName();
            // Two data records around a gap, an extended linear address record, and the end record.
            File.WriteAllLines(hex, new[] { ":03000000010203F7", ":02000600AABB93", ":020000040001F9", ":01000000CC33", ":00000001FF" });
            HexToBin.downloadFile = hex;

            HexToBin.Hex2BinIntel();

            byte[] image = File.ReadAllBytes(HexToBin.downloadFile);
            Assert.Equal(0x10001, image.Length);
            Assert.Equal(new byte[] { 1, 2, 3, 0xFF, 0xFF, 0xFF, 0xAA, 0xBB }, image.Take(8));
            Assert.Equal(0xCC, image[0x10000]);

            File.WriteAllLines(hex, new[] { ":03000000010203F8" });
            HexToBin.downloadFile = hex;
            Assert.Throws<System.FormatException>(() => HexToBin.Hex2BinIntel());
        }

        [Fact]
        public void ReferenceAverageKeepsAnAbsentOutdoorUnitAbsent()
        {
            // Six records of three outdoor units; the fourth unit's block (bytes 140 to 183) is all 255.
            // The first unit's signed temperature byte 30 is -2 and 2 in turn.
            var records = Enumerable.Range(0, 6).Select(k => Enumerable.Range(0, 488).Select(i => (byte)(i == 38 ? (k % 2 == 0 ? 254 : 2) : i < 140 ? 10 + k : 255)).ToArray()).ToList();

            byte[] average = new ErrorHistoryBackup().CalculateRefAvgEepromData(records);

            Assert.Equal(12, average[8 + 20]);
            Assert.Equal(0, average[8 + 30]);
            Assert.All(average.Skip(140).Take(44), b => Assert.Equal(255, b));
        }
    }
}

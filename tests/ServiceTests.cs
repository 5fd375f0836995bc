using System.IO;
using System.Linq;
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
    }
}

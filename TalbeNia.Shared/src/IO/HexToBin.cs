using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TalbeNia.Shared.IO
{
    /// <summary>Converts an Intel-hex file into a binary image.</summary>
    public static class HexToBin
    {
        /// <summary>In: the hex file's path. Out, after Hex2BinIntel: the binary file's path.</summary>
        public static string downloadFile;

        /// <summary>
        /// Writes the image beside the hex file (same name, .bin): data records (type 00) placed at
        /// their address plus the extended segment (02) or linear (04) base, gaps filled with 0xFF.
        /// Throws on a malformed record or a bad checksum.
        /// </summary>
        public static void Hex2BinIntel()
        {
            List<byte> image = new List<byte>();
            int baseAddress = 0;
            foreach (string text in File.ReadAllLines(downloadFile))
            {
                string line = text.Trim();
                if (line.Length == 0) continue;
                if (line[0] != ':' || line.Length % 2 == 0) throw new FormatException("Not an Intel-hex record: " + line);
                byte[] record = new byte[(line.Length - 1) / 2];
                for (int i = 0; i < record.Length; i++)
                    record[i] = byte.Parse(line.Substring(1 + i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                byte sum = 0;
                foreach (byte b in record) sum += b;
                if (sum != 0 || record.Length != record[0] + 5) throw new FormatException("Bad Intel-hex record: " + line);
                int address = (record[1] << 8) | record[2];
                switch (record[3])
                {
                    case 0x00:
                        int at = baseAddress + address;
                        while (image.Count < at + record[0]) image.Add(0xFF);
                        for (int i = 0; i < record[0]; i++) image[at + i] = record[4 + i];
                        break;
                    case 0x01:
                        break;
                    case 0x02:
                        baseAddress = ((record[4] << 8) | record[5]) << 4;
                        break;
                    case 0x04:
                        baseAddress = ((record[4] << 8) | record[5]) << 16;
                        break;
                }
            }
            string binary = Path.ChangeExtension(downloadFile, ".bin");
            File.WriteAllBytes(binary, image.ToArray());
            downloadFile = binary;
        }
    }
}

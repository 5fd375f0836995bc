/*
 * Shared helpers that keep no state between calls. It covers hex formatting and parsing of byte
 * arrays, a bitwise CRC-16 and AES encryption of text under a key hashed from a string. It also
 * has a timestamped trace logger and indoor option codes, which are held as 10 bytes and shown as
 * four groups of five hex digits.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TalbeNia.Shared
{
    public static class ByteUtility
    {
        public static string ToString(byte[] data, int length)
        {
            return ToString(data, length, " ");
        }

        /// <summary>Two hex digits per byte, joined by the separator.</summary>
        public static string ToString(byte[] data, int length, string separator)
        {
            // Take stops at the array's end, so a length past it yields every byte; {0x0A, 0xFF}
            // with "-" gives "0A-FF".
            return string.Join(separator, data.Take(length).Select(b => b.ToString("X2")));
        }

        public static byte[] SubBytes(byte[] data, int length)
        {
            return data.Take(length).ToArray();
        }

        /// <summary>Reads hex bytes separated by tabs or spaces.</summary>
        public static byte[] ConvertToByte(string text)
        {
            // Empty tokens are dropped, so runs of separators are allowed; "0a\t FF" gives {0x0A,
            // 0xFF}, while a token above FF or not hex throws.
            return text.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => byte.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
        }

        public static bool BytesCompare(byte[] a, byte[] b)
        {
            // Compares element by element, so arrays of different lengths are unequal.
            return a.SequenceEqual(b);
        }
    }

    public enum InitialCrcValue { Zeros }

    /// <summary>CRC-16 CCITT (polynomial 0x1021).</summary>
    public class Crc16Ccitt
    {
        private readonly ushort _initialValue;

        public Crc16Ccitt(InitialCrcValue initialValue)
        {
            // Zeros is the enum's first member, so its value is 0 and the register starts at
            // 0x0000.
            _initialValue = (ushort)initialValue;
        }

        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = _initialValue;
            foreach (byte b in bytes)
            {
                // Each byte enters the top of the 16-bit register, most significant bit first,
                // then eight shifts each XOR in the polynomial when the bit shifted out was set;
                // there is no reflection and no final XOR, and an empty array returns the initial
                // value.
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }

    /// <summary>AES-256 of one record line: the key is hashed from the text, the IV leads the cipher, Base64.</summary>
    public static class CryptoAES
    {
        public static string Encrypt(string plain, string key)
        {
            using (Aes aes = Create(key))
            {
                // A fresh random IV on every call means the same text and key give different
                // output each time; Decrypt reads the IV back from the first 16 bytes.
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plain);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        public static string Decrypt(string cipher, string key)
        {
            byte[] data = Convert.FromBase64String(cipher);
            using (Aes aes = Create(key))
            {
                // The first 16 bytes are the IV Encrypt wrote and the rest is cipher text, so
                // input shorter than 16 bytes fails.
                aes.IV = data.Take(16).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }

    public static class SystemLogger
    {
        public static void WriteLine(string message, bool showMessage)
        {
            // Each line is prefixed with the local time in the sortable yyyy-MM-ddTHH:mm:ss form.
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("s") + " " + message);
        }

        public static void WriteLine(Exception exception, bool showMessage)
        {
            WriteLine(exception.ToString(), showMessage);
        }
    }

    public enum IndoorOptionType { BasicOption, InstallationOption, CycleOption, InstallationOption2 }

    /// <summary>An indoor unit's option code: four groups of five hex digits, 10 bytes.</summary>
    public class IndoorOptionCode
    {
        public IndoorOptionType Type { get; private set; }
        public byte[] Data { get; private set; }

        public IndoorOptionCode(IndoorOptionType type)
        {
            Type = type;
            Data = new byte[10];
        }

        public void SetSegmentArray(string hexDigits)
        {
            // Reads the first 20 hex digits two at a time into the 10 bytes; a shorter string
            // throws.
            for (int i = 0; i < Data.Length; i++)
                Data[i] = byte.Parse(hexDigits.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public static string ToString(byte[] data)
        {
            string hex = string.Concat(data.Select(b => b.ToString("X2")));
            // Ten bytes make 20 hex digits, cut into four 5-digit groups joined by "-", so a group
            // boundary can fall inside a byte; data shorter than 10 bytes throws.
            return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 5, 5)));
        }
    }
}

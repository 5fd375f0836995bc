using System;

namespace TalbeNia.Shared
{
    /// <summary>The user's level: None until a key stored by the authentication dialog matches this machine.</summary>
    public enum UserInfo
    {
        None, Sem, Engineer
    }

    public enum CRYPTO_METHOD
    {
        ENCRYPT, DECRYPT
    }

    public enum EHSEvents
    {
        EHSMonoInstall, EHSTDMPlusInstall, EHSLowTempInstall, EHSHighTempInstall
    }

    public static class UserAuthentication
    {
        private static readonly uint[] Keys = { 0x5A17C3E9, 0x2E6B90D4, 0xC3A5F10B };

        /// <summary>A number that stands for this machine's volume (the machine name, hashed, where volumes have no serial).</summary>
        public static uint GetVolumeSerial(string drive)
        {
            uint hash = 2166136261;
            foreach (char c in Environment.MachineName + drive)
                hash = (hash ^ c) * 16777619;
            return hash;
        }

        /// <summary>Three rounds of xor and rotation; DECRYPT undoes ENCRYPT.</summary>
        public static uint EncryptByTripleXor(uint value, CRYPTO_METHOD method)
        {
            if (method == CRYPTO_METHOD.ENCRYPT)
            {
                foreach (uint key in Keys)
                    value = Rotate(value ^ key, 7);
            }
            else
            {
                for (int i = Keys.Length - 1; i >= 0; i--)
                    value = Rotate(value, 25) ^ Keys[i];
            }
            return value;
        }

        private static uint Rotate(uint value, int bits)
        {
            return (value << bits) | (value >> (32 - bits));
        }
    }
}

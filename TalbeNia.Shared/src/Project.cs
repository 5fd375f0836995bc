using System;
using System.IO;
using System.Linq;

namespace TalbeNia.Shared
{
    /// <summary>A product line the program knows: its key (written into records) and its regional name.</summary>
    public class Project
    {
        public string Key { get; set; }
        public string RegionalName { get; set; }
    }

    /// <summary>Checks of record (DVR) files, from their header.</summary>
    public static class FileControl
    {
        /// <summary>A record file: it exists and its header holds the protocol version, the model and the start date.</summary>
        public static bool ValidDVRFile(string path)
        {
            if (!File.Exists(path)) return false;
            string[] header = File.ReadLines(path).Take(5).ToArray();
            return header.Length == 5 && header[0].Contains("ProtocolVersion=") && header[1].StartsWith("ModelName=")
                && header.Any(line => line.StartsWith("StartDateStamp="));
        }

        /// <summary>The project key the record was made with (its ModelName= header).</summary>
        public static string GetDVRModelKey(string path)
        {
            string line = File.ReadLines(path).FirstOrDefault(l => l.StartsWith("ModelName="));
            return line == null ? null : line.Substring("ModelName=".Length);
        }
    }

    public enum OutdoorModelType
    {
        OldModel, DVM_Geo, Mini_DVM3HP, Mini_DVM4HP, Mini_DVM_Old, DVM_1056HP, SLIM_568HP, SLIM_10HP, SLIM_WaterModel,
        DVMPlus, DVMPlus_II, Mini_DVM_High_Ambient, DVM_III, DVMPlusIV_UP, EHS, FJMPlus, FJM, GHP_R410A, GHPPlus,
        Home_DVM_268, Home_DVM_5HP, DVM_HR, DVMPlus_II_HR, RAC_Inverter_485, RAC_Inverter_AC, CAC_Inverter_2011,
        CAC_Inverter, CAC_NonInverter, Super_FJM_3HP, Super_FJM_4HP, DVM_S
    }
}

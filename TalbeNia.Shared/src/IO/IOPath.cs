/*
 * Builds the folders and file names records are saved under; the folder helpers create the folder
 * below the base folder when missing and return its full path.
 */
using System;
using System.IO;

namespace TalbeNia.Shared.IO
{
    public static class IOPath
    {
        /// <summary>The record folder of a model under the base folder, created when missing.</summary>
        public static string GenerateRecordDirectory(string baseDirectory, string modelName)
        {
            return Directory.CreateDirectory(Path.Combine(baseDirectory, modelName)).FullName;
        }

        public static string GenerateErrorHistoryDirectory(string baseDirectory, string regionalName)
        {
            return Directory.CreateDirectory(Path.Combine(baseDirectory, "ErrorHistory", regionalName)).FullName;
        }

        /// <summary>&lt;name&gt;_&lt;tag&gt;[_yyyyMMdd_HHmmss].&lt;extension&gt;</summary>
        public static string GenerateFileName(string name, string extension, string tag, bool withTimeStamp)
        {
            // With name "Log", tag "A" and extension "csv", no stamp gives "Log_A.csv" and a stamp
            // inserts the local time as _yyyyMMdd_HHmmss before the dot.
            string stamp = withTimeStamp ? DateTime.Now.ToString("_yyyyMMdd_HHmmss") : "";
            return name + "_" + tag + stamp + "." + extension;
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;

namespace TalbeNia.Tests
{
    /// <summary>
    /// The program reads its rule and text files beside its executable (Application.StartupPath).
    /// Under a test host that is the host's folder, so the files built beside the tests go there.
    /// </summary>
    internal static class RuleFiles
    {
        private static bool _installed;

        internal static void Install()
        {
            if (_installed) return;
            string from = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            foreach (string file in Directory.GetFiles(Path.Combine(from, "Projects"), "*", SearchOption.AllDirectories))
            {
                string to = Application.StartupPath + file.Substring(from.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to, true);
            }
            _installed = true;
        }
    }
}

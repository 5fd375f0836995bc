using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalbeNia.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalbeNia.Tests
{
    /// <summary>
    /// Starts the stand-in unit (stubs/unit) on COM7 in a folder of its own, once for all tests
    /// that talk to a unit. The test host must run with stubs/unit/bin/ptyioctl.so in LD_PRELOAD.
    /// </summary>
    public class StandIn : IDisposable
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "TalbeNia.StandIn");
        private readonly string _scripts;
        private readonly bool _started;

        public StandIn()
        {
            RuleFiles.Install();
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "TalbeNia.sln")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            _scripts = Path.Combine(repo, "stubs", "unit");
            Directory.CreateDirectory(Folder);
            if (!File.Exists(Path.Combine(Folder, "COM7")))
            {
                Run("start.sh");
                _started = true;
            }
        }

        public void Dispose()
        {
            ServiceManager.CommunicationService.Close();
            if (_started) Run("stop.sh");
        }

        private void Run(string script)
        {
            var info = new ProcessStartInfo("bash", "\"" + Path.Combine(_scripts, script) + "\" \"" + Folder + "\" 7")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, script + " failed: " + output);
            }
        }

        /// <summary>Stops the stand-in from answering (SIGSTOP) or lets it go on (SIGCONT).</summary>
        public static void Silence(bool silent)
        {
            string unit = File.ReadAllLines(Path.Combine(Folder, "COM7.pids"))[1];
            Process.Start("kill", (silent ? "-STOP " : "-CONT ") + unit).WaitForExit();
        }

        /// <summary>Opens the live link to the stand-in as Connect does, on this thread as the window's thread.</summary>
        public static void Connect()
        {
            Ui.Install();
            Environment.CurrentDirectory = Folder;
            ServiceManager.ConfigService.SelectedPort = 7;
            Assert.True(ServiceManager.StartProject(CommunicationType.Serial), "COM7 did not open: is ptyioctl.so preloaded?");
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }

    /// <summary>The window's thread for tests: a Windows Forms context, pumped while waiting.</summary>
    internal static class Ui
    {
        internal static void Install()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        internal static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs a form's own event handler, as a click on its control would.</summary>
        internal static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }
    }
}

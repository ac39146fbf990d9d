/*
 * Each test gets its own bus by running the rwmbus.py script as a child process on a fresh
 * pseudo-terminal path, waiting for its "ready" line and then opening ConIDHF there as master 250
 * at 115200 baud. Dispose closes ConIDHF, ends the process and deletes the link, and the assembly
 * attribute keeps tests from running at once on separate buses.
 */
using System;
using System.Diagnostics;
using System.IO;
using Fennobex.RFID;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConID1356.Tests
{
    /// <summary>
    /// Starts the RWM bus stand-in (stubs/RWMBus) on a pseudo-terminal of its own and opens
    /// ConIDHF on it as the program does (master 250, 115200 baud).
    /// </summary>
    public sealed class BusLine : IDisposable
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// The random eight-character suffix gives each instance its own link path.
        /// </summary>
        public readonly string Port = "/tmp/rwmbus-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly ConIDHF Act = new ConIDHF();
        private readonly Process standIn;

        public BusLine(string state = "bus.txt", bool open = true)
        {
            string folder = Path.Combine(Root, "stubs", "RWMBus");
            ProcessStartInfo start = new ProcessStartInfo("python3",
                "\"" + Path.Combine(folder, "rwmbus.py") + "\" --state \"" + Path.Combine(folder, state) + "\" --link " + Port);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            standIn = Process.Start(start);
            // Blocking on the first output line keeps Init from opening the link before the script
            // has created it.
            Assert.StartsWith("ready", standIn.StandardOutput.ReadLine());
            if (open)
                Assert.True(Act.Init(250, 115200, Port));
        }

        public void Dispose()
        {
            Act.Dispose();
            if (!standIn.HasExited)
                standIn.Kill();
            // Waiting for exit before File.Delete ensures the process no longer holds the link.
            standIn.WaitForExit();
            File.Delete(Port);
        }

        private static string FindRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test binaries until one holds stubs/RWMBus.
            while (!Directory.Exists(Path.Combine(folder, "stubs", "RWMBus")))
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            return folder;
        }
    }
}

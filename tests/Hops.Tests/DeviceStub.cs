/*
 * Test helper that starts the device script, hands it any seed lines through a temp file, and
 * waits until the script creates the link file. Dispose stops the process and then deletes the
 * link file and the seed file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Hops.Tests
{
    /// <summary>
    /// Runs stubs/rs232/device.py KIND LINK [SEED] in the current directory until disposed.
    /// Seed lines are KEY=VALUE, e.g. new DeviceStub("powermax", "COM11", "*IDN?=PowerMax USB").
    /// </summary>
    public sealed class DeviceStub : IDisposable
    {
        public static readonly string RepoRoot = FindRepoRoot();
        private readonly Process process;
        private readonly string link;
        private readonly string seedFile;

        public DeviceStub(string kind, string link, params string[] seed)
        {
            this.link = link;
            string args = $"\"{Path.Combine(RepoRoot, "stubs", "rs232", "device.py")}\" {kind} {link}";
            if (seed.Length > 0)
            {
                seedFile = Path.GetTempFileName();
                File.WriteAllLines(seedFile, seed);
                args += $" \"{seedFile}\"";
            }
            process = Process.Start(new ProcessStartInfo("python3", args) { UseShellExecute = false });
            // Waits up to 250 rounds of 20 ms, about 5 seconds in all; a script that exits first
            // fails at once with its exit code.
            for (int i = 0; i < 250 && !File.Exists(link); i++)
            {
                if (process.HasExited) throw new Exception("device.py exited: " + process.ExitCode);
                Thread.Sleep(20);
            }
            // Disposes before throwing so the script does not keep running after a timeout.
            if (!File.Exists(link)) { Dispose(); throw new TimeoutException("device.py made no " + link); }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
            File.Delete(link);
            if (seedFile != null) File.Delete(seedFile);
        }

        private static string FindRepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Hops.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }
}

/*
 * Tests install and uninstall by running the built REC executable as a child process with HOME set
 * to a fresh temp directory, so the Mono registry it writes ends up under that directory's .mono
 * folder and can be read back as text. REGSVR32_LIST names a file in the same directory, which the
 * test reads back as one registered path per line. A second test drops every PATH entry that holds
 * regsvr32, expects filter registration to throw, and restores PATH in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DesktopCapture.Infrastructure;
using DesktopCapture.Models;
using Xunit;

namespace DesktopCapture.Tests
{
    public class InstallTests
    {
        /// <summary>
        /// This is the assembly that holds RecModel; its folder is used to build the paths the
        /// registry and the registered list must contain.
        /// </summary>
        private static readonly string RecExe = typeof(RecModel).Assembly.Location;

        public InstallTests()
        {
            TestEnvironment.Init();
        }

        /// <summary>REC.exe を別の HOME (Mono のレジストリの場所) で実行し、終了コードを返す</summary>
        private static int RunRec(string home, string argument)
        {
            var info = new ProcessStartInfo(RecExe, argument) { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["REGSVR32_LIST"] = Path.Combine(home, "registered");
            using (var process = Process.Start(info))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Joins the text of every values.xml under home/.mono, so a check matches a value in any
        /// key; Directory.GetFiles throws if .mono was never created.
        /// </summary>
        private static string Registry(string home) =>
            string.Concat(Directory.GetFiles(Path.Combine(home, ".mono"), "values.xml", SearchOption.AllDirectories).Select(File.ReadAllText));

        [Fact]
        public void InstallRegistersTheFilterAndHiDpi_UninstallRemovesBoth()
        {
            var home = TestEnvironment.CreateTempDirectory();
            var directory = Path.GetDirectoryName(RecExe);

            Assert.Equal(0, RunRec(home, "/install"));
            Assert.Contains(Path.Combine(directory, "audio_sniffer.dll"), File.ReadAllLines(Path.Combine(home, "registered")));
            Assert.Contains(Path.Combine(directory, "ffmpeg.exe"), Registry(home));
            Assert.Contains("~ HIGHDPIAWARE", Registry(home));

            Assert.Equal(0, RunRec(home, "/uninstall"));
            // After uninstall the list file still exists but holds no lines.
            Assert.Empty(File.ReadAllLines(Path.Combine(home, "registered")));
            Assert.DoesNotContain("HIGHDPIAWARE", Registry(home));
        }

        [Fact]
        public void RegistrationFailsWithoutRegsvr32()
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            // Keeps only the PATH entries with no regsvr32 file directly inside them, so that name
            // cannot be resolved.
            Environment.SetEnvironmentVariable("PATH", string.Join(Path.PathSeparator.ToString(), path.Split(Path.PathSeparator).Where(p => !File.Exists(Path.Combine(p, "regsvr32")))));
            try
            {
                Assert.ThrowsAny<Exception>(() => DirectShowLib.RegisterFilter());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}

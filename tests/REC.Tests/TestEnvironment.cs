/*
 * Holds setup that the static constructor runs once per test process; Init does nothing and only
 * makes sure that constructor has run before a test class uses the environment. The constructor
 * finds the repository root by walking up to REC.sln, points XDG_CONFIG_HOME at a new temp
 * directory, puts the stubs folder first on PATH, and starts the licence server with a 60-second
 * limit as the default web proxy. The helpers pump WinForms messages while waiting, drive X input
 * through xdotool, answer message boxes and read video lengths with ffprobe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesktopCapture.Tests
{
    /// <summary>
    /// テスト全体の環境: 設定ファイルを一時ディレクトリに置き、スタンドインのライセンスサーバー
    /// (制限 60 秒) を起動して http_proxy と同じくプロキシとして向け、stubs を PATH に置く。
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string RepositoryRoot;
        public static readonly string ConfigDirectory;
        public static readonly string AuthProxy;

        static TestEnvironment()
        {
            RepositoryRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one folder at a time from the test binaries until REC.sln is found.
            while (!File.Exists(Path.Combine(RepositoryRoot, "REC.sln")))
            {
                // The trailing separator is trimmed first so that GetDirectoryName returns the
                // parent; for example ".../bin/Debug/" becomes ".../bin/Debug", whose parent is
                // ".../bin".
                RepositoryRoot = Path.GetDirectoryName(RepositoryRoot.TrimEnd('/', '\\'));
            }

            var configHome = CreateTempDirectory();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            // Tests write REC.xml here and delete REC.window from here.
            ConfigDirectory = Path.Combine(configHome, "REC", "REC");

            var stubs = Path.Combine(RepositoryRoot, "stubs");
            // Stubs go first, so programs of the same name in that folder are found before any
            // others.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            AuthProxy = StartAuthServer(60);
            WebRequest.DefaultWebProxy = new WebProxy(AuthProxy);
        }

        /// <summary>スタンドインのライセンスサーバーを起動し、そのプロキシURLを返す</summary>
        /// <param name="limit">返す制限時間(秒)</param>
        public static string StartAuthServer(int limit)
        {
            var port = FreePort();
            // Runs the script with python3, passing the port and the limit; the script path is
            // quoted to allow spaces.
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(RepositoryRoot, "stubs", "auth_server.py")}\" {port} {limit}") { UseShellExecute = false, RedirectStandardError = true });
            // Reads stderr asynchronously so that the redirected pipe keeps draining.
            server.BeginErrorReadLine();
            // Kills the server when the test process exits.
            AppDomain.CurrentDomain.ProcessExit += (_, __) => server.Kill();
            // Waits up to 10 s for the server to accept connections.
            PumpUntil(() => CanConnect(port), 10000);
            return $"http://127.0.0.1:{port}/";
        }

        /// <summary>静的コンストラクタを走らせる</summary>
        public static void Init()
        {
        }

        public static string CreateTempDirectory()
        {
            var directory = Path.Combine(Path.GetTempPath(), "rec-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        public static int FreePort()
        {
            // Port 0 lets the operating system pick an unused port, which is read back and then
            // released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool CanConnect(int port)
        {
            try
            {
                // A successful connection means something is listening on the port.
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>条件が満たされるまでメッセージを処理しながら待つ</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMilliseconds)
        {
            var watch = Stopwatch.StartNew();
            // Checks the condition before each round; every round pumps messages and then sleeps
            // 20 ms, so Pump(100) runs about five or six rounds.
            while (!condition())
            {
                // Returns false once more than the timeout has elapsed and the condition is still
                // false.
                if (watch.ElapsedMilliseconds > timeoutMilliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>一定時間メッセージを処理する</summary>
        public static void Pump(int milliseconds)
        {
            // The condition is never true, so this always runs for the full time.
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>
        /// 次に表示されるメッセージボックスの OK を押す。押したら true を返す関数を返す。
        /// </summary>
        public static Func<bool> AnswerNextMessageBoxOk()
        {
            var answered = false;
            // A WinForms timer ticks on the UI thread and keeps ticking inside the modal loop of a
            // message box, so it can find the box while the click that opened it has not returned.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (_, __) =>
            {
                // Finds any open form whose type name contains MessageBox, then its button
                // labelled OK.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                var ok = box?.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                if (ok == null) return;
                // The timer is disposed before the click, so only one box is answered.
                timer.Dispose();
                answered = true;
                ok.PerformClick();
            };
            timer.Start();
            return () => answered;
        }

        /// <summary>xdotool を実行する (キー入力とマウス操作)</summary>
        public static void Xdotool(string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
            // Each call is followed by a 200 ms pump so the windows handle the input.
            Pump(200);
        }

        /// <summary>ffprobe で動画の長さ(秒)を取得する</summary>
        public static double VideoDuration(string path)
        {
            // These options make ffprobe print only the duration, as a bare number.
            var info = new ProcessStartInfo("ffprobe", $"-v error -show_entries format=duration -of csv=p=0 \"{path}\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Parsed with the invariant culture so a decimal point works under any locale.
                return double.Parse(output.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}

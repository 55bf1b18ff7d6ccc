/*
 * Drives ffmpeg as a child process. An instance records one screen area to one file until Stop is
 * called. The static members join files, list audio devices, and add or remove the ffmpeg.exe
 * compatibility registry value. Every launch goes through Start, which adds fixed flags, logs the
 * command and drains stderr asynchronously. Callers end each process through standard input:
 * recording stops on "q", while the one-shot commands just get stdin closed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DesktopCapture.Entity;
using DesktopCapture.Enums;
using Microsoft.Win32;
using NLog;

namespace DesktopCapture.Infrastructure
{
	/// <summary>
	/// ffmpegによる画面の録画と動画の結合を行う
	/// <para>ffmpegはPATHから探す (WindowsではREC.exeと同じ場所のffmpeg.exeが先に見つかる)</para>
	/// </summary>
	internal class Ffmpeg
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>HiDPI設定を登録するレジストリキー</summary>
		private const string AppCompatLayersKey = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";

		/// <summary>REC.exeと同じ場所のffmpeg.exe</summary>
		private static string FfmpegExePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe");

		/// <summary>
		/// Stays null-free for the instance's whole life: it is set once in the constructor and
		/// disposed by Stop, so Stop must be called only once.
		/// </summary>
		private readonly Process _process;

		/// <summary>画面の指定範囲の録画を開始する</summary>
		/// <param name="configuration">設定情報</param>
		/// <param name="area">録画範囲 (画面座標)</param>
		/// <param name="filePath">出力ファイル</param>
		public Ffmpeg(Configuration configuration, Rectangle area, string filePath)
		{
			// H.264などは奇数のサイズを受け付けないため、偶数に切り詰める
			var size = $"{area.Width & ~1}x{area.Height & ~1}";
			// Cursor capture is 1 or 0. For example, 30 fps and a 715x515 area become "-framerate
			// 30 -video_size 714x514", because the size above is rounded down to even numbers.
			var options = $"-draw_mouse {(configuration.RecCursor == CursorDisplay.Show ? 1 : 0)} -framerate {configuration.VideoFrameRate} -video_size {size}";
			// On Windows, gdigrab takes the screen offset as separate options. Elsewhere, x11grab
			// takes the display name followed by "+x,y", for example ":0+100,50".
			var input = Environment.OSVersion.Platform == PlatformID.Win32NT
				? $"-f gdigrab {options} -offset_x {area.X} -offset_y {area.Y} -i desktop"
				: $"-f x11grab {options} -i {Environment.GetEnvironmentVariable("DISPLAY")}+{area.X},{area.Y}";

			// The bitrate is in kilobits per second because of the "k" suffix, so 3000 becomes
			// "-b:v 3000k".
			_process = Start($"{input} {GetCodec(configuration.VideoFormat)} -b:v {configuration.VideoBitrate}k \"{filePath}\"", null);
		}

		/// <summary>録画を終了し、ファイルを書き終えるまで待つ</summary>
		public void Stop()
		{
			try
			{
				// Sending "q" asks ffmpeg to finish and write the file's trailer. Closing stdin
				// afterwards also ends input if the character is not read.
				_process.StandardInput.Write("q");
				_process.StandardInput.Close();
			}
			catch (IOException e)
			{
				// If ffmpeg has already exited, writing to the closed pipe throws IOException; the
				// shutdown still continues with the wait below.
				Logger.Warn(e, "ffmpegは既に終了しています");
			}

			// ffmpeg gets up to 10 seconds to finish writing the file before it is killed.
			if (!_process.WaitForExit(10000))
			{
				Logger.Warn("ffmpegが終了しないため、強制終了します");
				_process.Kill();
			}
			// The wait without a timeout also waits until the asynchronous stderr handlers have
			// received the last output, before the process is disposed.
			_process.WaitForExit();
			_process.Dispose();
		}

		/// <summary>動画フォーマットのエンコード指定</summary>
		private static string GetCodec(VideoFormat format)
		{
			// MP4 and any value without its own case use libx264 with the yuv420p pixel format.
			switch (format)
			{
				case VideoFormat.AVI:
					return "-c:v mpeg4";
				case VideoFormat.WMV:
					return "-c:v wmv2";
				default:
					return "-c:v libx264 -pix_fmt yuv420p";
			}
		}

		/// <summary>動画ファイルの拡張子</summary>
		public static string GetExtension(VideoFormat format)
		{
			// The extension is the enum name in lower case, so MP4 gives ".mp4".
			return "." + format.ToString().ToLowerInvariant();
		}

		/// <summary>動画ファイルを結合し、結合に成功したら元のファイルを削除する</summary>
		/// <param name="destFileName">結合先ファイル</param>
		/// <param name="files">結合するファイル (順番通り)</param>
		public static void ConcatVideoFile(string destFileName, IEnumerable<string> files)
		{
			var fileList = files.ToList();
			var listFile = Path.GetTempFileName();
			try
			{
				// Writes an ffmpeg concat list with one "file '...'" line per absolute path. A
				// quote inside a path is written as '\'' to close, escape and reopen the quoting.
				// The file is UTF-8 without a byte order mark, so the first line starts directly
				// with the directive.
				File.WriteAllLines(listFile, fileList.Select(f => $"file '{Path.GetFullPath(f).Replace("'", @"'\''")}'"), new UTF8Encoding(false));

				// "-safe 0" lets the list hold absolute paths, and "-c copy" joins the streams
				// without re-encoding.
				using (var process = Start($"-f concat -safe 0 -i \"{listFile}\" -c copy \"{destFileName}\"", null))
				{
					process.StandardInput.Close();
					process.WaitForExit();
					if (process.ExitCode != 0)
					{
						throw new ApplicationException($"動画ファイルの結合に失敗しました。\r\n{destFileName}");
					}
				}
			}
			finally
			{
				// The temporary list file is deleted whether the join succeeded or threw.
				File.Delete(listFile);
			}

			// The source files are deleted only when no exception was thrown, that is, after
			// ffmpeg exited with code 0.
			fileList.ForEach(File.Delete);
		}

		/// <summary>DirectShowの音声入力デバイス名を取得する</summary>
		public static List<string> GetInputAudioDeviceList()
		{
			var devices = new List<string>();
			// Captures the quoted text before " (audio)" in each line of ffmpeg's device listing.
			var regex = new Regex("\"(.+)\" \\(audio\\)");
			using (var process = Start("-list_devices true -f dshow -i dummy", (_, args) =>
			{
				// A null Data marks the end of the stream and is treated as an empty line that
				// does not match.
				var match = regex.Match(args.Data ?? string.Empty);
				if (match.Success)
				{
					devices.Add(match.Groups[1].Value);
				}
			}))
			{
				process.StandardInput.Close();
				// Because the matches arrive on another thread, the list is returned only after
				// WaitForExit, which waits for the output to end.
				process.WaitForExit();
			}

			return devices;
		}

		/// <summary>ffmpeg.exeをHiDPI対応として登録する</summary>
		public static void RegisterHiDpiSetting()
		{
			// CreateSubKey opens the key if it exists and creates it otherwise, under the current
			// user only.
			using (var key = Registry.CurrentUser.CreateSubKey(AppCompatLayersKey))
			{
				key.SetValue(FfmpegExePath, "~ HIGHDPIAWARE");
			}
		}

		/// <summary>ffmpeg.exeのHiDPI対応の登録を削除する</summary>
		public static void UnregisterHiDpiSetting()
		{
			using (var key = Registry.CurrentUser.CreateSubKey(AppCompatLayersKey))
			{
				// Passing false makes removal a no-op when the value is absent instead of
				// throwing.
				key.DeleteValue(FfmpegExePath, false);
			}
		}

		/// <summary>ffmpegを起動する (出力はログに流し、パイプを溜めない)</summary>
		/// <param name="arguments">引数</param>
		/// <param name="outputReceived">出力1行ごとの処理</param>
		private static Process Start(string arguments, DataReceivedEventHandler outputReceived)
		{
			Logger.Info($"ffmpeg {arguments}");

			// "-y" overwrites an existing output file without asking. Stdin is redirected so that
			// Stop can send "q" and the other callers can close it.
			var process = new Process
			{
				StartInfo = new ProcessStartInfo("ffmpeg", "-hide_banner -nostats -y " + arguments)
				{
					UseShellExecute = false,
					CreateNoWindow = true,
					RedirectStandardInput = true,
					RedirectStandardError = true,
				},
			};
			process.ErrorDataReceived += (_, args) => Logger.Debug(args.Data);
			// Adding a null handler has no effect, so callers that do not need the output pass
			// null.
			process.ErrorDataReceived += outputReceived;
			process.Start();
			// stderr is read asynchronously from the start so the pipe never fills up and blocks
			// ffmpeg.
			process.BeginErrorReadLine();
			return process;
		}
	}
}

/*
 * Registers or unregisters the filter DLL next to the executable by running regsvr32 silently and
 * waiting for it to finish. The install and uninstall launch modes map to these two calls. A
 * non-zero exit code becomes an ApplicationException.
 */
using System;
using System.Diagnostics;
using System.IO;
using NLog;

namespace DesktopCapture.Infrastructure
{
	/// <summary>REC.exeと同じ場所にあるDirectShowキャプチャフィルタ(virtual-audio-capturer)の登録を行う</summary>
	internal static class DirectShowLib
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>キャプチャフィルタのDLL</summary>
		private static string FilterPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "audio_sniffer.dll");

		/// <summary>キャプチャフィルタを登録する</summary>
		public static void RegisterFilter()
		{
			// The /s switch stops regsvr32 from showing its own message box, so its exit code is
			// the only result.
			Regsvr32($"/s \"{FilterPath}\"");
		}

		/// <summary>キャプチャフィルタの登録を削除する</summary>
		public static void UnregisterFilter()
		{
			// The /u switch reverses the registration of the same DLL path.
			Regsvr32($"/u /s \"{FilterPath}\"");
		}

		/// <summary>regsvr32を実行し、失敗した場合は例外を投げる</summary>
		private static void Regsvr32(string arguments)
		{
			Logger.Info($"regsvr32 {arguments}");

			using (var process = Process.Start(new ProcessStartInfo("regsvr32", arguments) { UseShellExecute = false, CreateNoWindow = true }))
			{
				// Waiting for exit lets the exit code be checked and makes the caller block until
				// registration is done.
				process.WaitForExit();
				if (process.ExitCode != 0)
				{
					throw new ApplicationException($"regsvr32が失敗しました。ExitCode={process.ExitCode}");
				}
			}
		}
	}
}

/*
 * Records one video as a series of segment files. Each start or resume launches a new ffmpeg
 * process writing "name_N" with the format's extension, and each pause stops it. On stop, a single
 * segment is renamed to the final name. With several segments, a new instance of this executable
 * is started with /concat, the output directory, the target path and the quoted segment file
 * names, and that instance joins them.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using DesktopCapture.Entity;
using DesktopCapture.Infrastructure;
using NLog;

namespace DesktopCapture.Models
{
	/// <summary>
	/// 録画を管理する。
	/// <para>開始と一時停止の解除ごとに区間ファイルを録画し、停止時に1つのファイルにまとめる。</para>
	/// </summary>
	internal class RecModel
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private readonly Configuration _configuration;
		private readonly string _fileName;
		/// <summary>
		/// Not readonly because resuming moves the area in place; Rectangle is a struct, so setting
		/// its Location on a readonly field would not compile.
		/// </summary>
		private Rectangle _area;

		/// <summary>録画した区間ファイル</summary>
		private readonly List<string> _segments = new List<string>();

		/// <summary>録画中のffmpeg (一時停止中はnull)</summary>
		private Ffmpeg _ffmpeg;

		/// <param name="configuration">設定情報</param>
		/// <param name="fileName">出力ファイル名 (拡張子なし)</param>
		/// <param name="area">録画範囲</param>
		public RecModel(Configuration configuration, string fileName, Rectangle area)
		{
			_configuration = configuration;
			_fileName = fileName;
			_area = area;
		}

		/// <summary>録画を開始する</summary>
		public void Start()
		{
			// Segment numbers start at 1 and follow the list count: for "rec" in MP4, the first
			// file is rec_1.mp4 and the one after a pause is rec_2.mp4.
			var segment = Path.Combine(_configuration.OutputDirectory, $"{_fileName}_{_segments.Count + 1}{Ffmpeg.GetExtension(_configuration.VideoFormat)}");
			_ffmpeg = new Ffmpeg(_configuration, _area, segment);
			_segments.Add(segment);
		}

		/// <summary>一時停止する</summary>
		public void Pause()
		{
			// Must follow Start or a resume, because the recorder field is null while paused.
			_ffmpeg.Stop();
			_ffmpeg = null;
		}

		/// <summary>一時停止を解除し、指定の位置で録画を再開する</summary>
		/// <param name="location">録画範囲の新しい位置</param>
		public void RelesePause(Point location)
		{
			// Only the position changes; the size stays the same as when recording started.
			_area.Location = location;
			Start();
		}

		/// <summary>
		/// 録画を停止し、1つのファイルにまとめる
		/// <para>複数の区間は、画面を閉じても結合が終わるように、別プロセスのREC.exeで結合する</para>
		/// </summary>
		public void Stop()
		{
			// The null check lets Stop run from the paused state, when no recorder is active.
			_ffmpeg?.Stop();
			_ffmpeg = null;

			var destFileName = Path.Combine(_configuration.OutputDirectory, _fileName + Ffmpeg.GetExtension(_configuration.VideoFormat));
			if (_segments.Count == 1)
			{
				// With one segment, such as rec_1.mp4, the file is only renamed to rec.mp4 and
				// nothing is joined.
				File.Move(_segments[0], destFileName);
				return;
			}

			// Segments are passed as bare file names relative to the output directory, which
			// matches how the concatenation launch mode reads them.
			var arguments = new[] { "/concat", _configuration.OutputDirectory, destFileName }.Concat(_segments.Select(Path.GetFileName));
			Logger.Info("動画ファイルの結合を開始します");
			// Each argument is wrapped in quotes so paths with spaces survive. The child process
			// is not waited for, and disposing the handle does not stop it.
			Process.Start(new ProcessStartInfo(typeof(RecModel).Assembly.Location, string.Join(" ", arguments.Select(a => $"\"{a}\""))) { UseShellExecute = false }).Dispose();
		}
	}
}

/*
 * Turns the command-line arguments into a launch mode and, for concatenation, into an output
 * directory, a target file and an ordered list of source files. Normal mode is chosen when there
 * are no arguments. An unknown switch throws ApplicationException with the arguments joined into
 * the message.
 */
using System;
using System.Linq;
using DesktopCapture.Enums;

namespace DesktopCapture.Entity
{
	/// <summary>
	/// 起動引数
	/// <para>引数なし:通常起動、/concat 出力先ディレクトリ 結合先ファイル 結合ファイル...:動画結合、/install、/uninstall</para>
	/// </summary>
	public class StartupArgument
	{
		/// <summary>起動モード</summary>
		public ApplicationMode Mode { get; private set; }

		/// <summary>結合するファイルのあるディレクトリ</summary>
		public string OutputDirectory { get; private set; }

		/// <summary>結合先ファイル名</summary>
		public string ConcatDestFileName { get; private set; }

		/// <summary>結合するファイル名 (OutputDirectory内の名前)</summary>
		public string[] ConcatFileNames { get; private set; }

		/// <summary>コマンド引数から起動引数を作成する</summary>
		/// <param name="arguments">コマンド引数</param>
		public static StartupArgument CreateStartupArgument(string[] arguments)
		{
			if (arguments.Length == 0)
			{
				// With no arguments, only Mode is set and all the concatenation fields stay null.
				return new StartupArgument { Mode = ApplicationMode.Normal };
			}

			// The switch is matched case-insensitively, so "/CONCAT" and "/concat" both select
			// concatenation.
			switch (arguments[0].ToLowerInvariant())
			{
				case "/concat":
					// Four entries is the minimum: the switch, the directory, the target file and
					// at least one file to join.
					if (arguments.Length < 4)
					{
						throw new ApplicationException("結合するファイルが指定されていません。\r\n/concat 出力先ディレクトリ 結合先ファイル 結合ファイル...");
					}

					return new StartupArgument
					{
						Mode = ApplicationMode.VideoFileConcat,
						OutputDirectory = arguments[1],
						ConcatDestFileName = arguments[2],
						ConcatFileNames = arguments.Skip(3).ToArray(),
					};

				case "/install":
					return new StartupArgument { Mode = ApplicationMode.Install };

				case "/uninstall":
					return new StartupArgument { Mode = ApplicationMode.Uninstall };

				default:
					throw new ApplicationException($"起動引数が正しくありません。\r\n{string.Join(" ", arguments)}");
			}
		}
	}
}

/*
 * Starts the desktop capture application. It first hooks handlers for unhandled exceptions, then
 * turns the command-line arguments into a mode. Depending on the mode, it opens the main window,
 * joins video files with Ffmpeg, or registers or unregisters the DirectShow filter and HiDPI
 * setting. Any exception that escapes this path is logged and shown in a message box, and
 * authentication errors and application errors get their own wording.
 */
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Windows.Forms;
using DesktopCapture.Enums;
using DesktopCapture.Entity;
using DesktopCapture.Infrastructure;
using DesktopCapture.Views;

namespace DesktopCapture
{
    /// <summary>
    /// アプリケーションのエントリポイント
    /// </summary>
    static class Program
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// アプリケーションのエントリポイント
        /// </summary>
        /// <param name="arguments">コマンド引数</param>
        [STAThread]
        static void Main(string[] arguments)
        {
            try
            {
                Logger.Info("アプリケーションを起動します");

                // Both handlers go through ApplicationExitForExceptionHandling. The AppDomain
                // handler sees exceptions from any thread, while ThreadException sees those raised
                // on the UI thread inside the message loop, so both are set up before
                // Application.Run.
                AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                {
                    ApplicationExitForExceptionHandling((Exception)args.ExceptionObject);
                };
                Application.ThreadException += (sender, args) =>
                {
                    ApplicationExitForExceptionHandling(args.Exception);
                };

                // These two calls must come before any form is created, because
                // SetCompatibleTextRenderingDefault throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                var startupArgument = StartupArgument.CreateStartupArgument(arguments);
                switch (startupArgument.Mode)
                {
                    case ApplicationMode.Normal:
                        Logger.Info("通常起動します");
                        Application.Run(new MainView());
                        break;
                    case ApplicationMode.VideoFileConcat:
                        Logger.Info("ビデオ結合モードで起動します");
                        // Each name in ConcatFileNames is joined to OutputDirectory, so "a.mp4"
                        // with the directory "out" becomes "out\a.mp4". The destination name is
                        // passed on unchanged.
                        Ffmpeg.ConcatVideoFile(startupArgument.ConcatDestFileName,
                                                startupArgument.ConcatFileNames.Select(f => Path.Combine(startupArgument.OutputDirectory, f)));
                        break;
                    case ApplicationMode.Install:
                        InstallLib();
                        break;
                    case ApplicationMode.Uninstall:
                        UnInstallLib();
                        break;
                    default:
                        // A mode with no case here ends up in the general catch below and is
                        // reported as an unknown error.
                        throw new NotImplementedException($"Mode={startupArgument.Mode}");
                }

                Logger.Info("アプリケーションが終了されました");
            }
            catch (AuthenticationException e)
            {
                // The catches run from most specific to least. Authentication and application
                // errors are logged at Error level, and anything else is logged as Fatal.
                Logger.Error(e);
                MessageBox.Show($"認証エラーが発生しました。\r\n{e.Message}", "REC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ApplicationException e)
            {
                Logger.Error(e);
                MessageBox.Show(e.Message, "REC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                MessageBox.Show($"不明なエラーが発生しました。\r\nMessage:{e.Message}", "REC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 未捕捉例外発生時のアプリケーション終了処理
        /// </summary>
        /// <param name="ex">発生例外</param>
        private static void ApplicationExitForExceptionHandling(Exception ex)
        {
            Logger.Fatal(ex);
            if (ex is AuthenticationException)
                MessageBox.Show($"認証エラーが発生しました。\r\n{ex.Message}", "REC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show($"不明なエラーが発生しました。\r\nMessage:{ex.Message}", "REC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // After the user closes the message box, Exit closes open forms and ends the message
            // loop.
            Application.Exit(); //トラブルにつながらないように
        }

        /// <summary>
        /// アプリケーションで使用できるようにDirectShowライブラリのインストールを行う
        /// </summary>
        private static void InstallLib()
        {
            try
            {
                DirectShowLib.RegisterFilter();
                // If RegisterFilter throws, the HiDPI setting is not registered, and control goes
                // straight to the catch.
                Ffmpeg.RegisterHiDpiSetting();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                MessageBox.Show("DirectShowライブラリの登録に失敗しました。");
                // A failed install ends the process with exit code -1. A failed uninstall below
                // only shows a message and returns normally.
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// アプリケーションで使用できるようにDirectShowライブラリのアンインストールを行う
        /// </summary>
        private static void UnInstallLib()
        {
            try
            {
                DirectShowLib.UnregisterFilter();
                Ffmpeg.UnregisterHiDpiSetting();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                MessageBox.Show("DirectShowライブラリの登録削除に失敗しました。");
            }
        }
    }
}

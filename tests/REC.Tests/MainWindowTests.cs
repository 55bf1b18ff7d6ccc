/*
 * Drives the main window with real X input. Each test writes a default configuration, deletes the
 * saved window file, shows MainView and pumps messages so that it lays out. Clicks go through
 * PerformClick or xdotool mouse and key events, and each test ends by clicking the close-app menu
 * item. The checks cover the saved position and size, dragging by the bar and the corner,
 * full-screen mode, the rec-region toggle, function-key shortcuts and the record timer.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DesktopCapture.Entity;
using DesktopCapture.Enums;
using DesktopCapture.Infrastructure;
using DesktopCapture.Views;
using Xunit;

namespace DesktopCapture.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            TestEnvironment.Init();
            Directory.CreateDirectory(TestEnvironment.ConfigDirectory);
            // With REC.window gone, the first view opens at its defaults; the first test shows
            // that this file brings location and size back.
            File.Delete(Path.Combine(TestEnvironment.ConfigDirectory, "REC.window"));
            // Overwrites settings left by an earlier test; individual tests may save their own
            // configuration again before showing the view.
            SaveConfiguration(new Configuration());
        }

        private static void SaveConfiguration(Configuration configuration)
        {
            // REC.xml sits in ConfigDirectory, which is XDG_CONFIG_HOME/REC/REC as set up by
            // TestEnvironment.
            new CustomXmlSerializer<Configuration>(Path.Combine(TestEnvironment.ConfigDirectory, "REC.xml"), Encoding.UTF8).Serialize(configuration);
        }

        private static MainView ShowMainView()
        {
            var view = new MainView();
            view.Show();
            // The 500 ms pump lets the form show and lay out before anything is asserted.
            TestEnvironment.Pump(500);
            return view;
        }

        /// <summary>
        /// Looks the button up by name among MainPanel's direct controls only, then pumps 100 ms so
        /// that work its click handler queues can run.
        /// </summary>
        private static void ClickButton(MainView view, string name)
        {
            ((Button)view.MainPanel.Controls[name]).PerformClick();
            TestEnvironment.Pump(100);
        }

        /// <summary>マウスの左ボタンで from から distance だけドラッグする</summary>
        private static void Drag(Point from, Size distance)
        {
            // Presses at from, moves by distance and releases; Xdotool pumps 200 ms after each
            // command, so the form handles each event before the next one.
            TestEnvironment.Xdotool($"mousemove {from.X} {from.Y}");
            TestEnvironment.Xdotool("mousedown 1");
            TestEnvironment.Xdotool($"mousemove {from.X + distance.Width} {from.Y + distance.Height}");
            TestEnvironment.Xdotool("mouseup 1");
        }

        /// <summary>
        /// Trimmed because the tests compare the title exactly.
        /// </summary>
        private static string Title(MainView view) => view.MainPanel.Title.Trim();

        [Fact]
        public void OpensWithA640x360FrameAndComesBackWhereItWasClosed()
        {
            var view = ShowMainView();
            Assert.Equal(new Size(640, 360), view.PreviewPanel.PreviewAngle.Size);
            Assert.Equal("REC", Title(view));

            view.Location = new Point(50, 60);
            view.Size = new Size(700, 500);
            TestEnvironment.Pump(200);
            ClickButton(view, "BtnClose");
            Assert.True(view.IsDisposed);

            view = ShowMainView();
            Assert.Equal(new Point(50, 60), view.Location);
            Assert.Equal(new Size(700, 500), view.Size);
            view.TsmCloseApp.PerformClick();
        }

        [Fact]
        public void BarDragMovesTheWindowAndTheCornerResizesIt()
        {
            var view = ShowMainView();
            var location = view.Location;
            // Grabs the bar 100,15 inside the window. For example, from a location of (200,100)
            // the press is at (300,115) and the release at (350,155), so the window must end at
            // (250,140).
            Drag(new Point(location.X + 100, location.Y + 15), new Size(50, 40));
            Assert.Equal(new Point(location.X + 50, location.Y + 40), view.Location);

            var size = view.Size;
            // Pressing 3 pixels inside the bottom-right corner resizes the window by exactly the
            // drag; afterwards the capture rectangle must still match the preview frame.
            Drag(new Point(view.Right - 3, view.Bottom - 3), new Size(30, 20));
            Assert.Equal(new Size(size.Width + 30, size.Height + 20), view.Size);
            Assert.Equal(view.PreviewPanel.PreviewAngle, view.MainPanel.CaptureAngle);
            view.TsmCloseApp.PerformClick();
        }

        [Fact]
        public void FullScreenShrinksToTheBarAndRecRegionHidesTheFrame()
        {
            var view = ShowMainView();
            var height = view.Height;

            ClickButton(view, "BtnScreenSize");
            // Full screen shrinks the window to the bar's height and captures the whole bounds of
            // the screen that holds the window's location.
            Assert.Equal(view.MainPanel.Height, view.Height);
            Assert.Equal(CaptureArea.FullScreen, view.MainPanel.CaptureArea);
            Assert.Equal(Screen.FromPoint(view.Location).Bounds, view.MainPanel.CaptureAngle);

            // The menu item switches back, which must restore the earlier height and tie the
            // capture rectangle to the preview again.
            view.TsmFullScreen.PerformClick();
            TestEnvironment.Pump(100);
            Assert.Equal(height, view.Height);
            Assert.Equal(view.PreviewPanel.PreviewAngle, view.MainPanel.CaptureAngle);

            // Toggling rec region off hides the frame and turns the preview lime; a second click
            // shows the frame again.
            view.TsmRecRegion.PerformClick();
            Assert.False(view.PreviewPanel.RecAreaVisible);
            Assert.Equal(Color.Lime, view.PreviewPanel.BackColor);
            view.TsmRecRegion.PerformClick();
            Assert.True(view.PreviewPanel.RecAreaVisible);
            view.TsmCloseApp.PerformClick();
        }

        [Fact]
        public void FunctionKeysStartAndStopRecordingAndSwitchToFullScreen()
        {
            var directory = TestEnvironment.CreateTempDirectory();
            // Only the full-screen key is changed, so start and stop use the defaults, F9 and F11,
            // that SettingsTests checks.
            SaveConfiguration(new Configuration { OutputDirectory = directory, FullScreenKey = FunctionKey.F12 });
            var view = ShowMainView();

            TestEnvironment.Xdotool($"mousemove {view.Left + 100} {view.Top + 15}");
            // Hides the frame before recording; the second toggle at 354, made while recording,
            // must leave the preview red rather than lime.
            view.TsmRecRegion.PerformClick();
            TestEnvironment.Xdotool("key F9");
            // The title starts with 録画中 while recording; the test waits up to 5 s for it.
            Assert.True(TestEnvironment.PumpUntil(() => Title(view).StartsWith("録画中"), 5000));
            Assert.Equal(Status.Recording, view.PreviewPanel.Status);
            view.TsmRecRegion.PerformClick();
            Assert.Equal(Color.Red, view.PreviewPanel.BackColor);
            TestEnvironment.Pump(1000);
            TestEnvironment.Xdotool("key F11");
            Assert.True(TestEnvironment.PumpUntil(() => Title(view) == "REC", 5000));
            // One start and one stop must leave exactly one mp4 file.
            Assert.Single(Directory.GetFiles(directory, "*.mp4"));

            TestEnvironment.Xdotool("key F12");
            // F12 is the full-screen key, so the window collapses to the bar height.
            Assert.True(TestEnvironment.PumpUntil(() => view.Height == view.MainPanel.Height, 5000));
            view.TsmCloseApp.PerformClick();
        }

        [Fact]
        public void RecTimerCountsDownAndStopsTheRecordingAtZero()
        {
            var directory = TestEnvironment.CreateTempDirectory();
            // Turns on a 2-second record timer.
            SaveConfiguration(new Configuration { OutputDirectory = directory, UseRecTimer = true, RecTimerSetting = new RecTimeSpan(0, 0, 2) });
            var view = ShowMainView();

            ClickButton(view, "BtnRec");
            // The title counts the time left down, so it must show 00:00:01 within 3 s and then go
            // back to REC when the count reaches zero.
            Assert.True(TestEnvironment.PumpUntil(() => Title(view) == "録画中 [(残り)00:00:01]", 3000));
            Assert.True(TestEnvironment.PumpUntil(() => Title(view) == "REC", 5000));

            var file = Directory.GetFiles(directory).Single();
            // The range from 1.5 to 3.0 s allows for slack around the 2-second timer.
            Assert.InRange(TestEnvironment.VideoDuration(file), 1.5, 3.0);
            view.TsmCloseApp.PerformClick();
        }
    }
}

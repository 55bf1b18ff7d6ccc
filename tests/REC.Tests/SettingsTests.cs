/*
 * Drives ConfigurationView against a CustomXmlSerializer whose file lives in a new temp directory
 * for each test, and xUnit makes a new class instance for each test, so every test starts without
 * a settings file. Tests set controls, click OK, Cancel or reset, and read the file back through
 * the same serializer. OK must write the file and a reopened dialog must show the saved values; an
 * unreadable file must open with defaults and Cancel must leave it unchanged; a zero record time
 * must be refused with a message box, and reset must put defaults back into the controls.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DesktopCapture.Entity;
using DesktopCapture.Enums;
using DesktopCapture.Infrastructure;
using DesktopCapture.Views;
using Xunit;

namespace DesktopCapture.Tests
{
    public class SettingsTests
    {
        private readonly CustomXmlSerializer<Configuration> _serializer;

        public SettingsTests()
        {
            TestEnvironment.Init();
            // Only the directory is created here; the file itself does not exist until the dialog
            // saves.
            _serializer = new CustomXmlSerializer<Configuration>(Path.Combine(TestEnvironment.CreateTempDirectory(), "REC.xml"), Encoding.UTF8);
        }

        private ConfigurationView ShowView()
        {
            var view = new ConfigurationView(_serializer);
            view.Show();
            TestEnvironment.Pump(200);
            return view;
        }

        [Fact]
        public void OkWritesTheFileAndTheDialogOpensWithItNextTime()
        {
            using (var view = ShowView())
            {
                // With no file, the start key defaults to F9.
                Assert.Equal(FunctionKey.F9, view.CmbKeyBindRecStart.SelectedValue);
                view.TxtOutputDirectory.Text = "/tmp/videos";
                view.CmbVideoFps.SelectedValue = 60;
                view.CmbKeyBindCloseApp.SelectedValue = FunctionKey.F4;
                view.ChkRecTime.Checked = true;
                view.NudRecMinute.Value = 5;
                // 秒はキーボードで入力する
                var recTab = (TabPage)view.Controls.Find("RecTab", true)[0];
                ((TabControl)recTab.Parent).SelectedTab = recTab;
                // Brings the tab with NudRecSec to the front, because xdotool clicks at a screen
                // position and the box must be visible there.
                TestEnvironment.Pump(200);
                // A point 5 px in from the box's left edge, halfway down, in screen coordinates.
                var box = view.NudRecSec.PointToScreen(new Point(5, view.NudRecSec.Height / 2));
                // The click focuses the box, ctrl+a selects its text and typing 42 replaces it;
                // with 5 minutes this gives 5×60+42 = 342 seconds, which is checked below.
                TestEnvironment.Xdotool($"mousemove {box.X} {box.Y} click 1 key ctrl+a type 42");
                view.txtAppAuthID.Text = "user";
                view.BtnOk.PerformClick();
                Assert.Equal(DialogResult.OK, view.DialogResult);
            }

            // Reads back through the same serializer and file that the dialog wrote.
            var saved = _serializer.Deseriaize();
            Assert.Equal("/tmp/videos", saved.OutputDirectory);
            Assert.Equal(60, saved.VideoFrameRate);
            Assert.Equal(FunctionKey.F4, saved.CloseAppKey);
            Assert.Equal(342, saved.RecTimerSetting.GetTotalSec());
            Assert.Equal("user", saved.ApplicationAuthentication.Id);

            using (var view = ShowView())
            {
                Assert.Equal("/tmp/videos", view.TxtOutputDirectory.Text);
                Assert.Equal(FunctionKey.F4, view.CmbKeyBindCloseApp.SelectedValue);
                // The timer checkbox was saved as checked, so the panel opens enabled.
                Assert.True(view.RecTimePanel.Enabled);
            }
        }

        [Fact]
        public void UnreadableFileOpensDefaults_AndCancelWritesNothing()
        {
            // "<broken" is not valid XML, so the settings cannot be read.
            File.WriteAllText(_serializer.FilePath, "<broken");
            using (var view = ShowView())
            {
                Assert.Equal(string.Empty, view.TxtOutputDirectory.Text);
                // Defaults are shown, with F11 as the stop key.
                Assert.Equal(FunctionKey.F11, view.CmbKeyBindRecStop.SelectedValue);
                view.TxtOutputDirectory.Text = "/tmp/other";
                view.BtnCancel.PerformClick();
            }

            // Cancel must leave the broken file exactly as it was.
            Assert.Equal("<broken", File.ReadAllText(_serializer.FilePath));
        }

        [Fact]
        public void ZeroRecTimeIsRefused_AndResetPutsDefaultsIntoTheControls()
        {
            using (var view = ShowView())
            {
                view.ChkRecTime.Checked = true;
                view.NudRecHour.Value = 0;
                view.NudRecMinute.Value = 0;
                view.NudRecSec.Value = 0;
                // Armed before the click, because BtnOk blocks in a modal message box; the
                // returned function reports whether OK was pressed.
                var answered = TestEnvironment.AnswerNextMessageBoxOk();
                view.BtnOk.PerformClick();
                Assert.True(answered());
                // The refused save writes no file and leaves the dialog open.
                Assert.False(File.Exists(_serializer.FilePath));
                Assert.True(view.Visible);

                view.TxtOutputDirectory.Text = "/tmp/videos";
                answered = TestEnvironment.AnswerNextMessageBoxOk();
                // Reset first asks for confirmation in a message box, then clears the output
                // directory and unchecks the record timer.
                view.BtnInitialize.PerformClick();
                Assert.True(answered());
                Assert.Equal(string.Empty, view.TxtOutputDirectory.Text);
                Assert.False(view.ChkRecTime.Checked);
            }
        }
    }
}

/*
 * Exercises recording through MainViewModel without a window, and also the Ffmpeg join step and
 * the parsing of startup arguments. The pause test records two stretches with the capture
 * rectangle moved between them, then waits until the joined file is the only one left in the
 * output directory. The other tests cover a missing output directory, a join that fails and the
 * checking of arguments.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using DesktopCapture.Entity;
using DesktopCapture.Enums;
using DesktopCapture.Infrastructure;
using DesktopCapture.Models;
using Xunit;

namespace DesktopCapture.Tests
{
    public class RecordingTests
    {
        public RecordingTests()
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void PauseMoveAndResumeEndInOneJoinedFile()
        {
            var directory = TestEnvironment.CreateTempDirectory();
            var model = new MainViewModel
            {
                Configuration = new Configuration { OutputDirectory = directory },
                CaptureAngle = new Rectangle(10, 10, 161, 121),
            };

            model.StartRec();
            Thread.Sleep(1500);
            model.Pause();
            // Moves the rectangle while paused but keeps its size; the stretches before and after
            // must still end up joined into one file.
            model.CaptureAngle = new Rectangle(50, 40, 161, 121);
            model.RelesePause();
            // A second 1.5 s stretch, so both halves together come to about 3 s.
            Thread.Sleep(1500);
            model.StopRec();

            // 区間ファイルは別プロセスの REC.exe /concat で結合され、削除される
            Assert.True(TestEnvironment.PumpUntil(() => Directory.GetFiles(directory).Length == 1, 30000));
            var file = Directory.GetFiles(directory).Single();
            // The name must be four digits followed by five dash-separated pairs of digits, then
            // .mp4.
            Assert.Matches(@"^\d{4}(-\d{2}){5}\.mp4$", Path.GetFileName(file));
            // The range from 2.0 to 4.5 s around the roughly 3 s recorded allows for start and
            // stop slack.
            Assert.InRange(TestEnvironment.VideoDuration(file), 2.0, 4.5);
        }

        [Fact]
        public void NothingRecordsWithoutAnOutputDirectory()
        {
            var model = new MainViewModel { Configuration = new Configuration(), CaptureAngle = new Rectangle(0, 0, 100, 100) };

            // StartRec must refuse before changing state, which is why Status is still Normal
            // afterwards.
            var e = Assert.Throws<ApplicationException>(() => model.StartRec());
            Assert.Equal("出力先の指定がありません", e.Message);
            Assert.Equal(Status.Normal, model.Status);
        }

        [Fact]
        public void FailedJoinKeepsTheSegments()
        {
            var directory = TestEnvironment.CreateTempDirectory();
            var segment = Path.Combine(directory, "a.mp4");
            // One segment is text that is not a video and the other path does not exist; the join
            // must throw and leave the existing segment in place.
            File.WriteAllText(segment, "not a video");

            Assert.Throws<ApplicationException>(() => Ffmpeg.ConcatVideoFile(Path.Combine(directory, "out.mp4"), new[] { segment, Path.Combine(directory, "missing.mp4") }));
            Assert.True(File.Exists(segment));
        }

        [Fact]
        public void JoinModeNeedsSegmentsAndUnknownArgumentsAreRefused()
        {
            // The order is /concat, directory, output file, then the segments; every argument
            // after the output becomes a file to join.
            var join = StartupArgument.CreateStartupArgument(new[] { "/concat", "dir", "dir/out.mp4", "a.mp4", "b.mp4" });
            Assert.Equal(ApplicationMode.VideoFileConcat, join.Mode);
            Assert.Equal(new[] { "a.mp4", "b.mp4" }, join.ConcatFileNames);

            // /concat with no segments is refused, and so is the unknown /record switch.
            Assert.Throws<ApplicationException>(() => StartupArgument.CreateStartupArgument(new[] { "/concat", "dir", "dir/out.mp4" }));
            Assert.Throws<ApplicationException>(() => StartupArgument.CreateStartupArgument(new[] { "/record" }));
        }
    }
}

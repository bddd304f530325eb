/*
 * Tests the static Log and the instance-based Log2 by writing lines to temporary files and reading
 * those files back after Close. Each class checks three things: severity and level filtering,
 * rotation once the size limit is passed, and going on logging when the Backup folder cannot be
 * made. For rotation, the limit is forced to 1 and a line of over 1100 characters is written. The
 * next write is then expected to move the old file into Backup and start a new file.
 */
using System;
using System.IO;
using LoggerNet;
using Xunit;

namespace Tests.LoggerNet
{
    // Log is static, so its tests share the collection of the other tests that read it. Log
    // reopens the path of its first Init, so every test uses the same file.
    public class LogTests : IDisposable
    {
        /// <summary>
        /// Static, so every LogTests instance that xUnit creates for a test points at the same
        /// folder.
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "logtests-" + Guid.NewGuid().ToString("N"));
        internal static readonly string LogFile = Path.Combine(Dir, "app.log");

        /// <summary>
        /// Runs before each test and removes the log file and any Backup folder, so a test sees
        /// only its own output.
        /// </summary>
        public LogTests()
        {
            Directory.CreateDirectory(Dir);
            File.Delete(LogFile);
            // Deleted recursively because rotated files may sit in subfolders of Backup.
            if (Directory.Exists(Path.Combine(Dir, "Backup")))
                Directory.Delete(Path.Combine(Dir, "Backup"), true);
        }

        /// <summary>
        /// Closing after each test, even a failed one, stops the log staying open into the next
        /// test's Init.
        /// </summary>
        public void Dispose() => Log.Close();

        [Theory]
        [InlineData(Log.Severity.Low, Log.Severity.Error, 1, 3, true)]
        [InlineData(Log.Severity.Low, Log.Severity.Warn, 3, 3, false)]
        [InlineData(Log.Severity.Highest, Log.Severity.Debug, 10, 3, false)]
        [InlineData(Log.Severity.Highest, Log.Severity.Debug, 10, 10, true)]
        public void LineIsWrittenOnlyWhenSeverityAndLevelPass(Log.Severity mask, Log.Severity severity, int level, int verbosity, bool written)
        {
            Assert.True(Log.Init(LogFile, mask, verbosity));
            Log.Write(severity, level, "the line {0}", 42);
            // Closing before the read makes sure the line has been written to the file.
            Log.Close();
            Assert.Equal(written, File.ReadAllText(LogFile).Contains("the line 42"));
        }

        [Fact]
        public void FileRotatesAtMaxSize()
        {
            Assert.True(Log.Init(LogFile, Log.Severity.Highest, 3));
            Log.mMaxSize = 1;
            Log.Info("first " + new string('x', 1100));
            Log.Info("second");
            Log.Close();

            // Rotated files are named app.<something>.log and may sit in any subfolder of Backup.
            var backups = Directory.GetFiles(Path.Combine(Dir, "Backup"), "app.*.log", SearchOption.AllDirectories);
            Assert.Contains("first ", File.ReadAllText(Assert.Single(backups)));
            var current = File.ReadAllText(LogFile);
            Assert.Contains("second", current);
            Assert.DoesNotContain("first ", current);
        }

        [Fact]
        public void LogGoesOnWhenTheBackupCannotBeMade()
        {
            var blocker = Path.Combine(Dir, "Backup");
            // A plain file named Backup stops a Backup folder from being created at that path.
            File.WriteAllText(blocker, "");
            Assert.True(Log.Init(LogFile, Log.Severity.Highest, 3));
            Log.mMaxSize = 1;
            Log.Info("first " + new string('x', 1100));
            Log.Info("second");
            Log.Close();
            // The constructor only deletes a Backup directory, so the blocking file must be
            // removed here or the next rotation test would fail.
            File.Delete(blocker);
            Assert.Contains("second", File.ReadAllText(LogFile));
        }
    }

    /// <summary>
    /// Each test gets its own Log2 and its own folder, so these tests share no state.
    /// </summary>
    public class Log2Tests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "log2tests-" + Guid.NewGuid().ToString("N"));
        private readonly Log2 _log = new Log2();

        private string LogFile => Path.Combine(_dir, "app.log");

        public void Dispose()
        {
            _log.Close();
            // The recursive delete also removes the Backup folder, or the blocking Backup file.
            Directory.Delete(_dir, true);
        }

        [Theory]
        [InlineData(Severity.Low, true)]
        [InlineData(Severity.Log | Severity.Warn, false)]
        public void LineIsWrittenOnlyWhenSeverityIsInMask(Severity mask, bool written)
        {
            // Nothing here creates _dir, so Init must create the missing folder for this to pass.
            Assert.True(_log.Init(LogFile));
            _log.SetSeverityLevel(mask);
            _log.Error("the line {0}", 42);
            _log.Close();
            Assert.Equal(written, File.ReadAllText(LogFile).Contains("the line 42"));
        }

        [Fact]
        public void FileRotatesAtMaxSize()
        {
            Assert.True(_log.Init(LogFile));
            _log.SetSeverityLevel(Severity.Highest);
            _log.MaxSize = 1;
            _log.Info("first " + new string('x', 1100));
            _log.Info("second");
            _log.Close();

            var backups = Directory.GetFiles(Path.Combine(_dir, "Backup"), "app.*.log", SearchOption.AllDirectories);
            Assert.Contains("first ", File.ReadAllText(Assert.Single(backups)));
            var current = File.ReadAllText(LogFile);
            Assert.Contains("second", current);
            Assert.DoesNotContain("first ", current);
        }

        [Fact]
        public void LogGoesOnWhenTheBackupCannotBeMade()
        {
            Assert.True(_log.Init(LogFile));
            // The blocking file is written after Init, because the folder exists only from then
            // on.
            File.WriteAllText(Path.Combine(_dir, "Backup"), "");
            _log.SetSeverityLevel(Severity.Highest);
            _log.MaxSize = 1;
            _log.Info("first " + new string('x', 1100));
            _log.Info("second");
            _log.Close();
            Assert.Contains("second", File.ReadAllText(LogFile));
        }
    }
}

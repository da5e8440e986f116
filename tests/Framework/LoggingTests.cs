/*
 * Checks the file logger and the database logger. File tests write into a fresh temporary folder
 * and read the daily file named log_ plus the local date plus _0.txt. Database writes are not
 * awaited, so those tests poll public.log for a row whose message is unique to the test. A
 * database entry that fails is expected to appear in the log folder's files instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ObviNix.Common.Log;
using ObviNix.Core.Logger;
using Xunit;

namespace ObviNix.Tests.Framework
{
    /// <summary>F2: logging to daily files and to PostgreSQL.</summary>
    [Collection(FrameworkCollection.Name)]
    public class LoggingTests
    {
        public LoggingTests() { Fw.Use(); }

        static string NewFolder()
        {
            // A unique folder per call keeps each test's files apart.
            return Path.Combine(Path.GetTempPath(), "obvinix-log-" + Fw.NewValue());
        }

        static string ReadDailyFile(string folder)
        {
            return File.ReadAllText(Path.Combine(folder, "log_" + DateTime.Now.ToString("yyyyMMdd") + "_0.txt"));
        }

        [Fact]
        public void Container_logger_writes_the_daily_file_with_the_entry_fields()
        {
            string folder = NewFolder();
            ILogger logger = LoggerContainer.Instance;
            // The container logger is process-wide, so this path also applies to later users of
            // it.
            logger.SetConfiguracion(new LogConfig { LogPath = folder });

            // Wait blocks until the asynchronous writes finish, so the file is complete when it is
            // read.
            logger.AddLog("queued top-up", LogType.Warn, "ana", 12, 34, RequestType.Recarga, true).Wait();
            logger.AddErrorLog(new InvalidOperationException("broken"), "while testing").Wait();

            string text = ReadDailyFile(folder);
            // Fields are joined by "///", and an empty field follows the message.
            Assert.Contains("Message: queued top-up//////LogType: Warn///UserName: ana///TerminalID: 12///QueueID: 34///OperationType: Recarga///IsRequest: True///", text);
            Assert.Contains("Error Message: broken", text);
            Assert.Contains("ExtraInfo: while testing", text);
        }

        [Theory]
        [InlineData(LogType.Info, LogLevel.Normal, true)]
        [InlineData(LogType.Info, LogLevel.Debug, false)]
        [InlineData(LogType.Error, LogLevel.Debug, true)]
        public void File_logger_keeps_entries_up_to_the_configured_level(LogType type, LogLevel level, bool written)
        {
            string folder = NewFolder();
            var logger = new FileLogger();
            logger.SetConfiguracion(new LogConfig { LogPath = folder });
            // This first entry creates the file, so reading it succeeds even when the leveled
            // entry is dropped.
            logger.AddLog("first", LogType.Info).Wait();

            logger.AddLog("leveled entry", type, logLvl: level).Wait();

            Assert.Equal(written, ReadDailyFile(folder).Contains("leveled entry"));
        }

        [Fact]
        public void File_logger_needs_a_path()
        {
            // A missing LogPath throws when the logger is configured, whereas an unconfigured
            // write fails only when awaited.
            Assert.Throws<ArgumentNullException>(() => new FileLogger().SetConfiguracion(new LogConfig()));
            var write = new FileLogger().AddLog("nowhere");
            Assert.ThrowsAny<Exception>(() => write.Wait());
        }

        static object[] WaitForRow(string message)
        {
            for (int i = 0; i < 100; i++)
            {
                // Joins level, isrequest, requesttype and id_terminal with '|', using '-' for
                // nulls. It polls up to 100 times, 100 ms apart, and returns null if no row ever
                // appears.
                var row = Fw.Scalar("SELECT level || '|' || coalesce(isrequest::text, '-') || '|' || coalesce(requesttype::text, '-') || '|' || id_terminal FROM public.log WHERE message = @p0", message);
                if (row != null)
                    return ((string)row).Split('|');
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void DB_logger_calls_sp_log_insert_and_records_requests_and_responses()
        {
            ILogger logger = new DBLogger();
            logger.SetConfiguracion(new LogConfig { LogPath = NewFolder() });
            string entry = "db entry " + Fw.NewValue();
            logger.AddLog(entry, LogType.Warn, terminalID: 5);
            // The expected row holds level 1, no request flag or type, and terminal 5.
            Assert.Equal(new[] { "1", "-", "-", "5" }, WaitForRow(entry));

            string request = "request " + Fw.NewValue(), response = "response " + Fw.NewValue();
            logger.LogRequestJSON(new Probe { Text = request }, "caller", 6, RequestType.Reversa, 77);
            logger.LogResponseJSON(new Probe { Text = response }, "caller", 6, RequestType.Reversa, 77);
            // A request is stored with isrequest true and a response with false, each with its
            // object serialized to JSON as the message.
            Assert.Equal(new[] { "0", "true", "2", "6" }, WaitForRow("{\"Text\":\"" + request + "\"}"));
            Assert.Equal(new[] { "0", "false", "2", "6" }, WaitForRow("{\"Text\":\"" + response + "\"}"));
        }

        [Fact]
        public void DB_logger_falls_back_to_the_file_when_the_insert_fails()
        {
            string folder = NewFolder();
            ILogger logger = new DBLogger();
            logger.SetConfiguracion(new LogConfig { LogPath = folder });
            string entry = "fallback " + Fw.NewValue();

            // PostgreSQL refuses text holding a NUL character, so the insert fails.
            logger.AddLog(entry + "\0", LogType.Error);

            string found = null;
            for (int i = 0; i < 100 && found == null; i++)
            {
                Thread.Sleep(100);
                // Reads through ReadShared because the logger may still hold the file open.
                found = Directory.GetFiles(folder).Select(f => ReadShared(f)).FirstOrDefault(t => t.Contains(entry));
            }
            Assert.NotNull(found);
            // The LIKE with a trailing % matches the NUL-suffixed message; no row means the insert
            // failed.
            Assert.Null(Fw.Scalar("SELECT id FROM public.log WHERE message LIKE @p0", entry + "%"));
        }

        static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the file open while the logger still has it open for
            // writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        public class Probe
        {
            /// <summary>
            /// Serialized into the logged message, so its property name appears in the stored JSON.
            /// </summary>
            public string Text { get; set; }
        }
    }
}

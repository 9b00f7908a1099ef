/*
 * Exercises the library's resource lookup, logging, HTML body extraction, batch running and
 * exception serialization directly, with no site or service running. xUnit builds a new instance
 * for every test, so the constructor gives each test an empty folder of its own under the temp
 * path, and Dispose removes it with everything the test wrote. Tests that need the shared static
 * Logger or ExternalResourceManager first load or initialize them with their own files. Each test
 * therefore depends only on the files it creates.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Pelvitia.BackupExec.ApplianceTool.Utilities;
using Xunit;

namespace ApplianceTool.Tests
{
    /// <summary>
    /// ExternalResourceManager, Logger, StringFormatter, BatchManager and WMIException. Logger and ExternalResourceManager are
    /// static, so these tests stay in one class (run one at a time) and each sets up its own state.
    /// </summary>
    public sealed class LibraryTests : IDisposable
    {
        /// <summary>
        /// Files are written and read back in code page 932, the same encoding StringFormatter
        /// reads with, so Japanese text compares equal.
        /// </summary>
        private static readonly Encoding Sjis = Encoding.GetEncoding(932);
        /// <summary>
        /// The GUID makes the folder name unique per instance, so files from one test are never
        /// seen by another.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N"));

        public LibraryTests() { Directory.CreateDirectory(_dir); }

        /// <summary>
        /// Recursive delete, because the folder holds logs, rotated copies and scripts when a test
        /// ends.
        /// </summary>
        public void Dispose() { Directory.Delete(_dir, true); }

        [Fact]
        public void ExternalResourceManager_ReturnsTextByLanguage_EmptyForUnknown_ThrowsOnDuplicate()
        {
            string path = Path.Combine(_dir, "Language.xml");
            File.WriteAllText(path,
                "<ExternalResources><StringResources>"
                + "<StringResource><ResourceKey>Ok</ResourceKey><Japanese>完了</Japanese><English>Done</English></StringResource>"
                + "<StringResource><ResourceKey>Dup</ResourceKey><Japanese>a</Japanese><English>a</English></StringResource>"
                + "<StringResource><ResourceKey>Dup</ResourceKey><Japanese>b</Japanese><English>b</English></StringResource>"
                + "</StringResources></ExternalResources>");

            // Loading succeeds although "Dup" appears twice; the duplicate only surfaces when that
            // key is looked up.
            ExternalResourceManager.LoadResources(path);

            Assert.Equal("完了", ExternalResourceManager.GetString("Ok", LanguageType.Jp));
            Assert.Equal("Done", ExternalResourceManager.GetString("Ok", LanguageType.English));
            // An unknown key gives an empty string rather than an exception.
            Assert.Equal("", ExternalResourceManager.GetString("Missing", LanguageType.Japanese));
            Assert.Throws<ApplianceToolException>(() => ExternalResourceManager.GetString("Dup", LanguageType.English));
        }

        [Fact]
        public void Logger_FiltersByLevel_SplitsSimpleAndDetail_WritesShiftJis()
        {
            // Threshold Information with a 100000-byte limit, far more than these few lines, so no
            // rotation interferes with the checks below.
            Logger.InitalizeLogSetting(_dir, "simple.log", _dir, "detail.log", 100000, LogLevel.Information, 3);

            // Debug is below Information, so this line must appear in neither file.
            Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugStart, "below-level", 1);
            // Operation mode writes only to the simple log.
            Logger.Information(Logger.LogMode.Operation, Logger.FormatInformation, "保存", "operation-only");
            // Both mode puts the level mark and "Exception" in the simple log and the inner
            // exception's message in the detail log.
            Logger.Error(Logger.LogMode.Both, new InvalidOperationException("inner-text"), Logger.FormatDebugException, "both-files", 2);
            Logger.Error(Logger.LogMode.Null, "null-mode");
            Logger.Error(Logger.LogMode.ConsoleOnly, "console-only");

            string simple = File.ReadAllText(Path.Combine(_dir, "simple.log"), Sjis);
            string detail = File.ReadAllText(Path.Combine(_dir, "detail.log"), Sjis);
            Assert.Contains("operation-only : 保存", simple);
            Assert.DoesNotContain("operation-only", detail);
            Assert.Contains(LogLevel.Error.LogMark() + " [both-files:2] Exception", simple);
            Assert.Contains("inner-text", detail);
            Assert.DoesNotContain("below-level", simple + detail);
            // Null is one more name of the file: best.datetime.aspx.cs logs its actions with it.
            Assert.Contains("null-mode", simple);
            Assert.Contains("null-mode", detail);
            Assert.DoesNotContain("console-only", simple + detail);
        }

        [Fact]
        public void Logger_RotatesAtSize_KeepingHistoryCount()
        {
            // A 300-byte limit and a history count of 2: at most two rotated copies besides the
            // current file.
            Logger.InitalizeLogSetting(_dir, "simple.log", _dir, "detail.log", 300, LogLevel.Debug, 2);

            // Forty short lines add up to well over 300 bytes, so the detail log rotates several
            // times.
            for (int i = 0; i < 40; i++)
            {
                Logger.Debug(Logger.LogMode.Detail, Logger.FormatDebugParameter, "line-" + i);
            }

            string path = Path.Combine(_dir, "detail.log");
            // Exactly three names: older copies beyond .2 are gone, and simple.log is never
            // created because only Detail mode was used.
            Assert.Equal(new[] { "detail.log", "detail.log.1", "detail.log.2" },
                Directory.GetFiles(_dir).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.All(Directory.GetFiles(_dir), f => Assert.True(new FileInfo(f).Length <= 300));
            Assert.Contains("line-39", File.ReadAllText(path));
            // The .2 copy holds the oldest surviving lines, so the second-to-last line cannot be
            // there.
            Assert.DoesNotContain("line-38", File.ReadAllText(path + ".2"));
        }

        [Fact]
        public void ExtractBodyData_ReturnsBodyOrWholeText_ThrowsForMissingFile()
        {
            string withBody = Path.Combine(_dir, "a.html"), plain = Path.Combine(_dir, "b.html");
            // Upper-case BODY with an attribute checks that the match ignores case and skips
            // attributes; the expected result keeps the line breaks untrimmed.
            File.WriteAllText(withBody, "<html><head><title>t</title></head><BODY class=\"x\">\r\n<p>本文</p>\r\n</body></html>", Sjis);
            File.WriteAllText(plain, "<p>本文だけ</p>", Sjis);

            Assert.Equal("\r\n<p>本文</p>\r\n", StringFormatter.ExtractBodyData(withBody));
            Assert.Equal("<p>本文だけ</p>", StringFormatter.ExtractBodyData(plain));
            // A missing file is not treated as empty; the read throws.
            Assert.Throws<FileNotFoundException>(() => StringFormatter.ExtractBodyData(Path.Combine(_dir, "none.html")));
        }

        [Fact]
        public void ExecuteBatch_CountsABatchThatCannotStartAsFailed()
        {
            string ok = Path.Combine(_dir, "ok.sh"), notExecutable = Path.Combine(_dir, "plain.sh");
            File.WriteAllText(ok, "#!/bin/sh\nexit 0\n");
            File.WriteAllText(notExecutable, "#!/bin/sh\nexit 0\n");
            // Only ok.sh gets the execute bit; plain.sh has the same content, so permission alone
            // decides whether it can start.
            Process.Start("chmod", "+x " + ok).WaitForExit();
            string directory = Directory.GetCurrentDirectory();
            try
            {
                Assert.Equal(2u, BatchManager.ExecuteBatch(new[] { ok, notExecutable, ok }));
            }
            finally
            {
                Directory.SetCurrentDirectory(directory); // ExecuteBatch runs in the batches' folder
            }
        }

        [Fact]
        public void WMIException_KeepsItsCodeThroughSerialization()
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new WMIException(5, "failed"));
                // Serialize leaves the stream at its end; rewinding is needed before Deserialize
                // can read the object back.
                stream.Position = 0;
                var copy = (WMIException)formatter.Deserialize(stream);
                Assert.Equal(5u, copy.ErrorCode);
                Assert.Equal("failed", copy.Message);
            }
        }
    }
}

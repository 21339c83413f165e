/*
 * Exercises extraction, installation, running and deletion of the embedded files end to end. The
 * started rustdesk.exe appends its command line to a log in the temp folder, and the tests read it
 * back through LogLines to check which commands actually ran.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace KvikSupportWpfRD1.Tests
{
    // The extractor's folder is fixed, so these tests share it and must run one at a time: xunit runs
    // the tests of one class in turn.
    public class JobTests
    {
        private static readonly string Log = Path.Combine(Path.GetTempPath(), "rustdesk-standin.log");

        private static string[] LogLines(int count)
        {
            // Polls up to 100 times at 100 ms, about ten seconds, until the log exists with at
            // least count lines, since the started program may write after the call returns.
            for (int i = 0; i < 100 && (!File.Exists(Log) || File.ReadAllLines(Log).Length < count); i++)
            {
                Thread.Sleep(100);
            }
            // After a timeout with no log, an empty array makes the following assertion fail with
            // a visible difference.
            return File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];
        }

        // btnInstall_Click
        [Fact]
        public void InstallRunsTheHelperAndDeletesTheFolder()
        {
            // Deleting the log first means the counted lines come only from this test.
            File.Delete(Log);
            var installExtractor = new EmbeddedResourceExtractor();
            string folder = installExtractor.ExtractResources();

            string message = new EvaluatedRunner().InstallProcess(folder + "\\EvaluatedRun.exe", folder);

            Assert.Equal("RustDesk - KvikSupport installeret", message);
            Assert.Equal(new[] { "rustdesk --silent-install" }, LogLines(1));
            Assert.Equal("Files deleted from " + folder, installExtractor.DeleteResources());
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void InstallReportsTheHelpersFailureCode()
        {
            var installExtractor = new EmbeddedResourceExtractor();
            string folder = installExtractor.ExtractResources();
            // Without rustdesk.exe the helper exits with code 1, which InstallProcess puts into
            // its failure message.
            File.Delete(Path.Combine(folder, "rustdesk.exe"));

            string message = new EvaluatedRunner().InstallProcess(folder + "\\EvaluatedRun.exe", folder);
            installExtractor.DeleteResources();

            Assert.Equal("RustDesk - KvikSupport installation fejlet med kode 1", message);
        }

        // btnRun_Click, and the run step of SilentInstall
        [Fact]
        public void RunExtractsTheFilesAndStartsTheProgram()
        {
            File.Delete(Log);
            var extractor = new EmbeddedResourceExtractor();
            // Clears what an earlier run may have left in the fixed folder.
            extractor.ExtractResources();
            extractor.DeleteResources();
            string folder = extractor.ExtractResources();

            Assert.Equal(new[] { "EvaluatedRun.exe", "RustDesk2.toml", "rustdesk.exe" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RustDesk2.toml")),
                File.ReadAllBytes(Path.Combine(folder, "RustDesk2.toml")));

            // Passing false starts the program with no arguments and true adds --silent-install,
            // as the two log lines show.
            Assert.Equal("ok", extractor.RunExtractedFile("rustdesk.exe", false));
            Assert.Equal(new[] { "rustdesk" }, LogLines(1));
            Assert.Equal("ok", extractor.RunExtractedFile("rustdesk.exe", true));
            Assert.Equal(new[] { "rustdesk", "rustdesk --silent-install" }, LogLines(2));
            extractor.DeleteResources();
        }

        [Fact]
        public void DeleteBeforeAnyExtractionFails()
        {
            // A new extractor has no folder yet, so the message ends right after "from ".
            Assert.Equal("Failed to delete files from ", new EmbeddedResourceExtractor().DeleteResources());
        }
    }
}

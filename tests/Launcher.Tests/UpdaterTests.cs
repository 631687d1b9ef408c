/*
 * Runs Updater.exe as a child process and checks its output and file effects: one argument yields
 * the usage line, an old/new pair leaves Old.exe holding the new bytes and no New.exe, and a
 * missing new file keeps the old one, reports failure and restarts it.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Launcher.Tests
{
    public class UpdaterTests
    {
        private static string RunUpdater(string arguments)
        {
            // Redirecting standard output needs UseShellExecute off; ProgramFolder is joined by
            // plain concatenation, so it must end with a separator.
            var info = new ProcessStartInfo(TestEnv.ProgramFolder + "Updater.exe", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process updater = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child forever.
                string output = updater.StandardOutput.ReadToEnd();
                updater.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void Updater_ReplacesOldWithNewAndStartsIt_OrKeepsOldWhenNewIsMissing()
        {
            Assert.StartsWith("Usage: Updater.exe", RunUpdater("only-one"));

            string dir = TestEnv.TempFolder();
            string oldExe = Path.Combine(dir, "Old.exe"), newExe = Path.Combine(dir, "New.exe");
            File.WriteAllText(oldExe, "old launcher");
            // New.exe is a byte copy of the Updater, so Old.exe becomes runnable and comparable
            // after the swap.
            File.Copy(TestEnv.ProgramFolder + "Updater.exe", newExe);

            string output = RunUpdater("\"" + oldExe + "\" \"" + newExe + "\"");

            Assert.False(File.Exists(newExe));
            Assert.Equal(File.ReadAllBytes(TestEnv.ProgramFolder + "Updater.exe"), File.ReadAllBytes(oldExe));
            // Old.exe is now a copy of the Updater: started again without arguments, it prints the usage line.
            Assert.StartsWith("Usage: Updater.exe", output);

            // A missing new file leaves the old one in place and starts it again.
            output = RunUpdater("\"" + oldExe + "\" \"" + newExe + "\"");
            // New.exe is already gone after the first run, so this second run is the
            // missing-new-file case.
            Assert.Equal(File.ReadAllBytes(TestEnv.ProgramFolder + "Updater.exe"), File.ReadAllBytes(oldExe));
            Assert.StartsWith("Update failed", output);
            Assert.Contains("Usage: Updater.exe", output);
        }
    }
}

/*
 * Covers the launcher's start, close and self-update paths. The first test runs the built
 * Launcher.exe as a separate process and watches the program folder for what it writes. The second
 * drives a main window in process against the stored CloseFlag values. The third rewrites the
 * served version file so that UpdateLauncher downloads a copy of Updater.exe, then checks both the
 * hash-mismatch path and the swap path. All three rely on the StubServer assembly fixture and on
 * tests running one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Launcher.MainView;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Launcher.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Polls every 100 ms for up to 150 tries, about 15 seconds, and returns the condition's
        /// final value, so a condition that turns true during the last sleep still passes.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 150 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void Start_OpensWindowFetchesVersionFileAndWritesLog()
        {
            // Both are cleared first, so the assertions below can only pass if this launch writes
            // the version file and a fresh log folder.
            File.Delete(TestEnv.ProgramFolder + "version.json");
            Utility.DirectoryDelete(TestEnv.ProgramFolder + "Logs");
            using (Process launcher = Process.Start(TestEnv.ProgramFolder + "Launcher.exe"))
            {
                try
                {
                    Assert.True(WaitFor(() => File.Exists(TestEnv.ProgramFolder + "version.json")));
                    // Exactly one *_Launcher.log must appear, which holds only because the Logs
                    // folder was cleared above.
                    Assert.True(WaitFor(() => Directory.Exists(TestEnv.ProgramFolder + "Logs") && Directory.GetFiles(TestEnv.ProgramFolder + "Logs", "*_Launcher.log").Length == 1));
                    Assert.False(launcher.HasExited);
                }
                finally
                {
                    // Killed in finally, so a failed assertion does not leave the launcher running
                    // into later tests.
                    launcher.Kill();
                }
            }
        }

        [Fact]
        public void Close_HidesWithCloseFlag0AndQuitsWithCloseFlag1()
        {
            SettingData.Instance().WriteSettingJson(new SettingParams { CloseFlag = 0 });
            var window = new main();
            window.Show();
            window.Close();
            // Close counts as a user close here, so with CloseFlag 0 main_FormClosing cancels it
            // and hides the window instead of disposing it.
            Assert.False(window.IsDisposed);
            Assert.False(window.Visible);

            SettingData.Instance().WriteSettingJson(new SettingParams { CloseFlag = 1 });
            window = new main();
            window.Show();
            window.Close();
            // With CloseFlag 1 the close is not cancelled, and the form is disposed.
            Assert.True(window.IsDisposed);
        }

        /// <summary>
        /// Serves a copy of the Updater as launcher version 9.9.9.9 with the given hash, then
        /// updates a stand-in launcher file in a temporary folder.
        /// </summary>
        private static bool UpdateWithServedHash(string launcher, Func<string, string> hash)
        {
            // The served version file is named by the same resource that the launcher reads, so
            // rewriting it changes what XmlParser.LoadXML loads.
            string versionFile = Path.Combine(StubServer.Folder, Launcher.Properties.Resources.XmlFile);
            string original = File.ReadAllText(versionFile);
            string served = Path.Combine(StubServer.Folder, "launchers", "Launcher9.9.9.9.exe");
            Utility.DirectoryCreate(Path.GetDirectoryName(served));
            File.Copy(TestEnv.ProgramFolder + "Updater.exe", served, true);
            JObject version = JObject.Parse(original);
            version["launcherVersion"]["launcher"] = "9.9.9.9";
            // hash receives the real hash of the served file, so the caller chooses between
            // passing it through and passing a value that cannot match.
            version["launcherVersion"]["hash"] = hash(SerializeFileJson.GetHashValue(served).hash);
            File.WriteAllText(versionFile, version.ToString());
            try
            {
                XmlParser.LoadXML();
                return new main().UpdateLauncher(launcher);
            }
            finally
            {
                // Restored and reloaded in finally, so later tests see the original served
                // versions even when the update throws.
                File.WriteAllText(versionFile, original);
                XmlParser.LoadXML();
            }
        }

        [Fact]
        public void Update_RightHashIsSwappedInByUpdaterAndWrongHashIsDeleted()
        {
            string launcher = Path.Combine(TestEnv.TempFolder(), "Launcher.exe");
            // UpdateLauncher names its download after the launcher with _new.exe added, in the
            // same folder, which gives Launcher_new.exe here.
            string downloaded = Path.ChangeExtension(launcher, null) + "_new.exe";
            File.WriteAllText(launcher, "old launcher");

            // A leading 0 makes the expected hash differ from the real one, so the download is
            // deleted and the old launcher is left untouched.
            Assert.False(UpdateWithServedHash(launcher, hash => "0" + hash));
            Assert.False(File.Exists(downloaded));
            Assert.Equal("old launcher", File.ReadAllText(launcher));

            // With the real hash, Updater.exe runs as a separate process, so the swap is awaited
            // rather than checked at once.
            Assert.True(UpdateWithServedHash(launcher, hash => hash));
            byte[] served = File.ReadAllBytes(TestEnv.ProgramFolder + "Updater.exe");
            Assert.True(WaitFor(() => !File.Exists(downloaded) && File.ReadAllText(launcher) != "old launcher"));
            // The served launcher is a copy of Updater.exe, so after the swap the launcher file
            // must equal it byte for byte.
            Assert.Equal(served, File.ReadAllBytes(launcher));
        }
    }
}

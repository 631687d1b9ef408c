/*
 * Each test starts from a program folder with no local file list and no Data folder, and calls
 * IsInstallDamaged, PerformUninstallNoBox and DownloadGameFiles directly on one main instance. An
 * install is made by copying the served Windows files and list, which a test then damages or
 * removes. Results are checked by comparing the local bytes and list text with the served copies.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Launcher.MainView;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// Verify and the repair download below the Setting dialog's message boxes, against the
    /// stand-in server's game files.
    /// </summary>
    public class RepairTests
    {
        /// <summary>
        /// Only these names are compared by AssertInstalledAsServed, so a served file missing from
        /// this array goes unchecked.
        /// </summary>
        private static readonly string[] GameFiles = { "Data/level1.dat", "Data/level2.dat", "Data/atlas.dat" };
        private readonly main _main = new main();

        public RepairTests()
        {
            // Loaded here because main_Load, which loads it in the application, never runs for a
            // window that is not shown.
            XmlParser.LoadXML();
            File.Delete(Local(Utility.getFileListName()));
            Utility.DirectoryDelete(Local("Data"));
        }

        private static string Served(string name)
        {
            // Game files sit under the server's Windows folder, matching main's Platform constant.
            return Path.Combine(StubServer.Folder, "Windows", name);
        }

        private static string Local(string name)
        {
            return TestEnv.ProgramFolder + name;
        }

        private static void Install()
        {
            Utility.CopyFolder(Served("Data"), Local("Data"));
            // The served list becomes the local list, the same state that a successful
            // DownloadGameFiles leaves behind.
            File.Copy(Served(Utility.getFileListServerName()), Local(Utility.getFileListName()));
        }

        private static void AssertInstalledAsServed()
        {
            foreach (string name in GameFiles)
                Assert.Equal(File.ReadAllBytes(Served(name)), File.ReadAllBytes(Local(name)));
            Assert.Equal(File.ReadAllText(Served(Utility.getFileListServerName())), File.ReadAllText(Local(Utility.getFileListName())));
        }

        [Fact]
        public void DamagedInstall_RepairFetchesOnlyTheChangedAndMissingFiles()
        {
            Install();
            File.WriteAllText(Local("Data/level1.dat"), "changed");
            File.Delete(Local("Data/level2.dat"));
            // atlas.dat keeps its content but gets a fixed write time; a rewrite during repair
            // would change that time, so the final check proves that matching files are skipped.
            DateTime untouched = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(Local("Data/atlas.dat"), untouched);

            Assert.True(_main.IsInstallDamaged());
            Assert.True(_main.DownloadGameFiles());

            AssertInstalledAsServed();
            Assert.Equal(untouched, File.GetLastWriteTimeUtc(Local("Data/atlas.dat")));
        }

        [Fact]
        public void IntactInstall_UninstallThenRepairBringsEveryFileBack()
        {
            Install();
            Assert.False(_main.IsInstallDamaged());

            // Uninstall deletes only what the local list names, plus the list itself, so all three
            // game files and the list must be gone.
            _main.PerformUninstallNoBox();
            Assert.All(GameFiles, name => Assert.False(File.Exists(Local(name))));
            Assert.False(File.Exists(Local(Utility.getFileListName())));

            Assert.True(_main.DownloadGameFiles());
            AssertInstalledAsServed();
        }

        [Fact]
        public void NothingInstalled_VerifyReportsDamageAndRepairBringsEveryFile()
        {
            // With no local list, IsInstallDamaged returns true at once, and since every served
            // file is missing, all of them are downloaded.
            Assert.True(_main.IsInstallDamaged());
            Assert.True(_main.DownloadGameFiles());
            AssertInstalledAsServed();
        }

        [Fact]
        public void NameDictionary_KeepsTheFirstOfTwoEntriesWithOneName()
        {
            string list = Path.Combine(TestEnv.TempFolder(), "list.json");
            // Two entries share the name a.dat, with hashes 11 and 22; a dictionary keyed by name
            // holds one entry, and it must be the first.
            File.WriteAllText(list, "{\"version\":\"3\",\"fileLst\":[{\"name\":\"a.dat\",\"hash\":\"11\",\"len\":1},{\"name\":\"a.dat\",\"hash\":\"22\",\"len\":1}]}");
            string version;
            var dict = SerializeFileJson.GetNameDictByJsonFile(list, out version, true);
            Assert.Equal("11", Assert.Single(dict).Value.hash);
        }

        [Fact]
        public void MissingServerFile_DownloadFailsVisiblyAndWritesNoLocalList()
        {
            // Moving atlas.dat out of the served folder makes the HTTP server answer its request
            // with 404.
            File.Move(Served("Data/atlas.dat"), Served("atlas.dat.away"));
            try
            {
                Assert.False(_main.DownloadGameFiles());
                // The failure is thrown before File.Copy, so no local list is written and a later
                // verify still reports damage.
                Assert.False(File.Exists(Local(Utility.getFileListName())));
                // DownloadGameFiles puts the exception message on label_state, and that message is
                // expected to carry the 404 status.
                Assert.Contains("404", TestEnv.Find<Label>(_main, "label_state").Text);
            }
            finally
            {
                // Moved back in finally, so later tests find the full served set.
                File.Move(Served("atlas.dat.away"), Served("Data/atlas.dat"));
            }
        }
    }
}

/*
 * Drives the Setting dialog in process, opened over a fresh main window with a chosen tab
 * selected. Its controls are checked against Language.json, Setting.txt, the machine Run registry
 * key, the two file lists and an explorer call. Each test writes the files that the dialog reads
 * before opening it, then reads back what was saved, through SettingData or the file itself.
 * Controls are looked up by name anywhere in the dialog, so renaming a control in the designer
 * breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Launcher.MainView;
using Microsoft.Win32;
using Newtonsoft.Json;
using Xunit;

namespace Launcher.Tests
{
    public class SettingTests
    {
        /// <summary>
        /// Tab 0 is used below as the resource tab, 1 as the user tab and 2 as the other tab.
        /// </summary>
        private static Setting OpenSetting(int tab)
        {
            var setting = new Setting(new main());
            setting.Show();
            TestEnv.Find<TabControl>(setting, "tabControl1").SelectedIndex = tab;
            return setting;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first, each control before its children, so captions inside tab pages and
            // group boxes are included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        [Fact]
        public void Load_ReplacesCaptionsWithLanguageTexts()
        {
            var texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(TestEnv.ProgramFolder + "Language.json"));
            using (Setting setting = OpenSetting(0))
            {
                // The dialog's own title is added because it is not one of its controls.
                var captions = AllControls(setting).Select(c => c.Text).Concat(new[] { setting.Text }).ToList();
                // Keys starting with Starter_Repair_ are excluded, except Starter_Repair_Repair,
                // since they are not required to appear as a control caption.
                foreach (var key in texts.Keys.Where(k => !k.StartsWith("Starter_Repair_") || k == "Starter_Repair_Repair"))
                    Assert.Contains(Language.Instance().GetText(key), captions);
            }
        }

        [Fact]
        public void UserTab_ShowsStoredValuesKeepsPairsOppositeSavesAndDiscards()
        {
            // CloseFlag 0 must show as CloseMini checked and CloseQuit clear, and SpeedLimit 300
            // as the limit box checked with 300 in the text box.
            File.WriteAllText(TestEnv.ProgramFolder + "Setting.txt", "{\"SelfStart\":0,\"QuitPop\":1,\"SpeedLimit\":300,\"GameStartQuit\":0,\"CloseFlag\":0}");
            Setting setting = OpenSetting(1);
            Assert.False(TestEnv.Find<CheckBox>(setting, "checkBox_SelfStart").Checked);
            Assert.True(TestEnv.Find<CheckBox>(setting, "checkBox_QuitPop").Checked);
            Assert.False(TestEnv.Find<CheckBox>(setting, "checkBox_GameStartQuit").Checked);
            Assert.True(TestEnv.Find<CheckBox>(setting, "checkBox_CloseMini").Checked);
            Assert.False(TestEnv.Find<CheckBox>(setting, "checkBox_CloseQuit").Checked);
            Assert.True(TestEnv.Find<CheckBox>(setting, "checkBox_SpeedLimit").Checked);
            Assert.Equal("300", TestEnv.Find<TextBox>(setting, "textBox_SpeedLimit").Text);

            // Checking one box of a pair clears its partner: CloseQuit clears CloseMini, and
            // GameStartQuit clears QuitPop.
            TestEnv.Find<CheckBox>(setting, "checkBox_CloseQuit").Checked = true;
            TestEnv.Find<CheckBox>(setting, "checkBox_GameStartQuit").Checked = true;
            Assert.False(TestEnv.Find<CheckBox>(setting, "checkBox_CloseMini").Checked);
            Assert.False(TestEnv.Find<CheckBox>(setting, "checkBox_QuitPop").Checked);
            TestEnv.Find<TextBox>(setting, "textBox_SpeedLimit").Text = "512";
            TestEnv.Find<Button>(setting, "btn_save").PerformClick();

            // Save closes and disposes the dialog, and updates the in-memory settings as well as
            // the file.
            Assert.True(setting.IsDisposed);
            Assert.Equal(1, SettingData.Instance().GetSetingParams().CloseFlag);
            SettingParams saved = JsonConvert.DeserializeObject<SettingParams>(File.ReadAllText(TestEnv.ProgramFolder + "Setting.txt"));
            // Order is SelfStart, QuitPop, SpeedLimit, GameStartQuit, CloseFlag: 0 unchanged, 0
            // from the cleared QuitPop, 512 typed, 1 from GameStartQuit and 1 from CloseQuit.
            Assert.Equal(new ushort[] { 0, 0, 512, 1, 1 }, new[] { saved.SelfStart, saved.QuitPop, saved.SpeedLimit, saved.GameStartQuit, saved.CloseFlag });

            setting = OpenSetting(1);
            // Choosing no limit clears the limit box and saves SpeedLimit 0, the value that
            // DownloadFile treats as unlimited.
            TestEnv.Find<CheckBox>(setting, "checkBox_NoSpeedLimt").Checked = true;
            Assert.False(TestEnv.Find<CheckBox>(setting, "checkBox_SpeedLimit").Checked);
            TestEnv.Find<Button>(setting, "btn_save").PerformClick();
            Assert.Equal(0, SettingData.Instance().ReadSettingJson().SpeedLimit);

            // Disposing without Save must discard the change, so CloseFlag stays at 1.
            using (setting = OpenSetting(1))
                TestEnv.Find<CheckBox>(setting, "checkBox_CloseMini").Checked = true;
            Assert.Equal(1, SettingData.Instance().GetSetingParams().CloseFlag);
        }

        [Fact]
        public void UserTab_AutostartBoxSetsAndRemovesRunValue()
        {
            File.Delete(TestEnv.ProgramFolder + "Setting.txt");
            using (Setting setting = OpenSetting(1))
            {
                var box = TestEnv.Find<CheckBox>(setting, "checkBox_SelfStart");
                box.Checked = true;
                // The Run value is matched by its content rather than its name, so the test does
                // not depend on the name the dialog gives it.
                Assert.Contains(Application.ExecutablePath + " -autorun", RunValues());
                box.Checked = false;
                Assert.DoesNotContain(Application.ExecutablePath + " -autorun", RunValues());
            }
        }

        private static IEnumerable<object> RunValues()
        {
            // ToList copies the values inside the using block, before the key is closed.
            using (RegistryKey run = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Run"))
                return run.GetValueNames().Select(name => run.GetValue(name)).ToList();
        }

        [Fact]
        public void OtherTab_ShowsLauncherAndGameVersions()
        {
            // Both lists carry empty file lists; the dialog must show the local list's version,
            // and once the local list is deleted, the server list's version.
            File.WriteAllText(TestEnv.ProgramFolder + Utility.getFileListServerName(), "{\"version\":\"2.0.0\",\"fileLst\":[]}");
            File.WriteAllText(TestEnv.ProgramFolder + Utility.getFileListName(), "{\"version\":\"1.5.0\",\"fileLst\":[]}");
            using (Setting setting = OpenSetting(2))
            {
                Assert.Equal(XmlParser.getLocalVersion(), TestEnv.Find<Label>(setting, "label_startver").Text);
                Assert.Equal("1.5.0", TestEnv.Find<Label>(setting, "label_gamever").Text);
            }
            File.Delete(TestEnv.ProgramFolder + Utility.getFileListName());
            using (Setting setting = OpenSetting(2))
                Assert.Equal("2.0.0", TestEnv.Find<Label>(setting, "label_gamever").Text);
        }

        [Fact]
        public void ResourceTab_LocalFilesOpensProgramFolderInExplorer()
        {
            // A script named explorer.exe is put first on the colon-separated PATH, and it writes
            // its arguments to explorer.exe.args, so the call can be seen without opening a real
            // window.
            string script = Path.Combine(TestEnv.TempFolder(), "explorer.exe");
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(script) + ":" + path);
            try
            {
                using (Setting setting = OpenSetting(0))
                    TestEnv.Find<Button>(setting, "btn_localFile").PerformClick();
                // The process starts asynchronously, so the args file is polled for up to about 10
                // seconds.
                for (int i = 0; i < 100 && !File.Exists(script + ".args"); i++)
                    Thread.Sleep(100);
                // Expects a /select, argument whose path begins with the program folder.
                Assert.StartsWith("/select," + Application.StartupPath, File.ReadAllText(script + ".args"));
            }
            finally
            {
                // PATH is restored even on failure, so later process starts find the usual
                // programs.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}

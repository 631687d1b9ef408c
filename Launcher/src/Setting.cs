/*
 * Settings window of the launcher: it edits a working copy of the stored settings, runs the repair
 * and local-folder buttons, and shows version numbers. Selecting the general tab reloads _params
 * from SettingData. The checkbox handlers keep paired options opposite and write each change into
 * _params, and Save hands _params back to SettingData. The repair button passes verification to
 * main and hides the form, and VerifyException or VerifyNormal re-enable that button and, on OK,
 * send the repair back to main. The game version is read from a file list once and kept in
 * _gameVer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;

namespace Launcher
{
    public partial class Setting : Form
    {
        /// <summary>
        /// Working copy of the settings: the handlers change it, and only btn_save_Click stores it.
        /// </summary>
        private SettingParams _params;
        /// <summary>
        /// The main form from the constructor, which receives the verify, repair and uninstall
        /// calls.
        /// </summary>
        private main MainView;
        /// <summary>
        /// Stays null until ShowVersion reads it, and is read again only while it is still null.
        /// </summary>
        private string _gameVer;

        public Setting(main Mainform)
        {
            MainView = Mainform;
            // Holds SettingParams defaults until the general tab loads the stored values.
            _params = new SettingParams();
            InitializeComponent();
        }

        private void Setting_Load(object sender, EventArgs e)
        {
            // Only captions are set on Load; checkbox states are filled when the general tab is
            // selected.
            InitTextData();
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only when the selection changes, so the tab shown first at start loads nothing
            // here.
            switch (tabControl1.SelectedIndex)
            {
                case 0://资源设置

                    break;

                case 1://用户设置
                    // A copy of the object SettingData holds, so checkbox edits change what
                    // GetSetingParams and GetSppedLimit return only once they are saved. Each time
                    // this tab is selected, unsaved edits are replaced by the stored values.
                    _params = JsonConvert.DeserializeObject<SettingParams>(JsonConvert.SerializeObject(SettingData.Instance().ReadSettingJson()));
                    // Writing these values into the checkboxes fires their CheckedChanged handlers
                    // wherever a value changes, and those handlers write back into _params.
                    InitViewData();
                    break;

                case 2://其它设置
                    // Refreshed every time this tab is chosen.
                    ShowVersion();
                    break;
            }
        }

        private void Setting_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited, then opens a fixed web address through Process.Start.
            linkLabel_update.LinkVisited = true;

            System.Diagnostics.Process.Start("http://www.baidu.com");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_userAgree.LinkVisited = true;

            System.Diagnostics.Process.Start("http://www.ifeng.com");
        }

        /// <summary>
        /// Opens Explorer with /select on the given path. A missing path returns at once, and an
        /// existing file also does nothing, because only the Directory.Exists branch starts
        /// Explorer.
        /// </summary>
        public void ExplorerFile(string filePath)
        {
            if (!File.Exists(filePath) && !Directory.Exists(filePath))
                return;
            if (Directory.Exists(filePath))
                Process.Start("explorer.exe", "/select,\"" + filePath + "\"");
        }


        private void btn_localFile_Click(object sender, EventArgs e)
        {
            string dir = Application.StartupPath + Path.DirectorySeparatorChar;
            ExplorerFile(dir);
        }
        /// <summary>
        /// Replaces the Designer captions with text looked up by key in Language, so the window
        /// uses the launcher's language rather than the fixed texts.
        /// </summary>
        public void InitTextData()
        {
            lab_close_setting.Text = Language.Instance().GetText("Starter_ExitSetting_Title");
            lab_satart_setting.Text = Language.Instance().GetText("Starter_StartSetting_Title");
            lab_downloading_setting.Text = Language.Instance().GetText("Starter_DownloadSetting_Title");
            tabPageRes.Text = Language.Instance().GetText("Starter_Setting_ResTab");
            tabPageNormal.Text = Language.Instance().GetText("Starter_Setting_OrdinaryTab");
            tabPageOther.Text = Language.Instance().GetText("Starter_Setting_OtherTab");
            checkBox_NoSpeedLimt.Text = Language.Instance().GetText("Starter_DownloadSetting_Unlimited");
            checkBox_CloseQuit.Text = Language.Instance().GetText("Starter_ExitSetting_ExitStarter");
            checkBox_CloseMini.Text = Language.Instance().GetText("Starter_ExitSetting_HideStarter");
            checkBox_SelfStart.Text = Language.Instance().GetText("Starter_StartSetting_AutoStart");
            checkBox_QuitPop.Text = Language.Instance().GetText("Starter_StartSetting_Visible");
            checkBox_GameStartQuit.Text = Language.Instance().GetText("Starter_StartSetting_AutoExit");
            bth_repair.Text = Language.Instance().GetText("Starter_Repair_Repair");
            btn_localFile.Text = Language.Instance().GetText("Starter_LocalRes_Button");
            lab_startVerDes.Text = Language.Instance().GetText("Starter_Setting_StarterVersion");
            lab_GameVerDes.Text = Language.Instance().GetText("Starter_Setting_GameVersion");
            linkLabel_update.Text = Language.Instance().GetText("Starter_Setting_UploadInfo");
            linkLabel_userAgree.Text = Language.Instance().GetText("Starter_Setting_UserDocuments");
            this.Text = Language.Instance().GetText("Starter_Setting_MainTitle");
        }


        public void InitViewData()
        {
            // Any nonzero value counts as on, so 2 checks the box just as 1 does.
            checkBox_SelfStart.Checked = _params.SelfStart == 0 ? false : true;
            checkBox_QuitPop.Checked = _params.QuitPop == 0 ? false : true;
            checkBox_GameStartQuit.Checked = _params.GameStartQuit == 0 ? false : true;
            // CloseFlag 1 means quit; every other value, 0 included, selects minimize.
            if (_params.CloseFlag == 1)//直接退出启动器
            {
                checkBox_CloseQuit.Checked = true;
                checkBox_CloseMini.Checked = false;
            }
            else
            {
                checkBox_CloseQuit.Checked = false;
                checkBox_CloseMini.Checked = true;
            }
            // Both branches fill the text box before setting the checkboxes, so any handler that
            // fires reads this stored value through getLimit. SpeedLimit 0 shows as "0".
            if (_params.SpeedLimit == 0)//不限速
            {
                textBox_SpeedLimit.Text = _params.SpeedLimit.ToString();
                textBox_SpeedLimit.Refresh();
                checkBox_NoSpeedLimt.Checked = true;
                checkBox_SpeedLimit.Checked = false;
            }
            else
            {
                textBox_SpeedLimit.Text = _params.SpeedLimit.ToString();
                textBox_SpeedLimit.Refresh();
                checkBox_NoSpeedLimt.Checked = false;
                checkBox_SpeedLimit.Checked = true;
            }
        }
        public void ShowVersion()
        {
            // The launcher version is fetched anew on every call.
            label_startver.Text = Launcher.MainView.XmlParser.getLocalVersion();


            if (_gameVer == null)
            {
                string file_path = Application.StartupPath + "/";
                // Prefers the local file list. If it is missing, the server list name is used
                // without its own existence check.
                string list_path = file_path + Utility.getFileListName();
                if (!File.Exists(list_path))
                {
                    list_path = file_path + Utility.getFileListServerName();
                }
                // The version comes back through the out parameter.
                SerializeFileJson.ReadLocalJsonFile(list_path, out _gameVer);
            }
            label_gamever.Text = _gameVer;
        }
        public bool isFileExist(string pathFile)
        {
            // Joins the startup folder, "/" and pathFile, and returns File.Exists, so a folder
            // path gives false.
            string File_Path = Application.StartupPath + "/";
            File_Path += pathFile;
            return System.IO.File.Exists(File_Path);
        }

        public void VerifyException()
        {
            // Re-enables the button that bth_repair_Click disabled.
            bth_repair.Enabled = true;
            // OK starts a repair download in main; Cancel changes nothing.
            DialogResult result = System.Windows.Forms.MessageBox.Show(Language.Instance().RepairExceptionMessage, Language.Instance().RepairCapation, System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                MainView.StartRepairDownload();
            }
        }

        public void VerifyNormal()
        {
            bth_repair.Enabled = true;
            DialogResult result = System.Windows.Forms.MessageBox.Show(Language.Instance().RepairMessage, Language.Instance().RepairCapation, System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // On OK, the uninstall step runs first and the repair second.
                MainView.PerformUninstallNoBox();
                MainView.PerformRepair();
            }
        }
        private void bth_repair_Click(object sender, EventArgs e)
        {
            // Hands verification to main, then disables the button until VerifyException or
            // VerifyNormal turns it back on. Hide leaves the form undisposed, unlike Close.
            MainView.PerformVerify();
            bth_repair.Enabled = false;
            this.Hide();
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // Reads the text box once more, so a number typed after the last checkbox toggle is
            // saved too. Otherwise the speed value changes only when a checkbox changes.
            SpeedLimitValueSave();
            // Writes the file and makes SettingData hold the same values as _params before the
            // window closes.
            SettingData.Instance().WriteSettingJson(_params);
            this.Close();
        }

        /// <summary>
        /// Checking this unchecks CloseQuit, and CloseQuit's handler then sets this box to the
        /// value it already has, so no further event fires. Example: checking Mini sets Quit to
        /// false and CloseFlag to 0. Unchecking it checks CloseQuit, so one box of the pair is
        /// always checked.
        /// </summary>
        private void checkBox_CloseMini_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CloseQuit.Checked = !checkBox_CloseMini.Checked;
            _params.CloseFlag = (ushort)(checkBox_CloseMini.Checked ? 0 : 1);
        }


        private void checkBox_CloseQuit_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CloseMini.Checked = !checkBox_CloseQuit.Checked;
            // Same formula as the Mini handler, so both handlers agree on the flag.
            _params.CloseFlag = (ushort)(checkBox_CloseMini.Checked ? 0 : 1);
        }

        private void checkBox_NoSpeedLimt_CheckedChanged(object sender, EventArgs e)
        {
            // Same pairing as the close boxes: No-limit checked gives SpeedLimit 0, and unchecked
            // gives the number from the box.
            checkBox_SpeedLimit.Checked = !checkBox_NoSpeedLimt.Checked;
            _params.SpeedLimit = checkBox_NoSpeedLimt.Checked ? (ushort)0 : getLimit();
        }

        private void checkBox_SpeedLimit_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_NoSpeedLimt.Checked = !checkBox_SpeedLimit.Checked;
            _params.SpeedLimit = checkBox_NoSpeedLimt.Checked ? (ushort)0 : getLimit();
        }
        void SpeedLimitValueSave()
        {
            _params.SpeedLimit = checkBox_NoSpeedLimt.Checked ? (ushort)0 : getLimit();
        }
        /// <summary>
        /// TryParse leaves limit at 0 when the text is not a ushort, for example "" or "70000"
        /// (above 65535), so both of these save as no limit.
        /// </summary>
        private ushort getLimit()
        {
            ushort limit;
            ushort.TryParse(textBox_SpeedLimit.Text, out limit);
            return limit;
        }

        private void textBox_SpeedLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            //backspace键的ascii是8
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                // Handled drops the character, so only digits and backspace reach the box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Calls StartApp.Register with the executable path when SelfStart is 1, and UnRegister for
        /// any other value.
        /// </summary>
        public void SetSelfStart()
        {
            if (_params.SelfStart == 1)
            {
                Launcher.MainView.StartApp.Register(Application.ExecutablePath);
            }
            else
            {
                Launcher.MainView.StartApp.UnRegister();
            }
        }
        private void checkBox_SelfStart_CheckedChanged(object sender, EventArgs e)
        {
            _params.SelfStart = (ushort)(checkBox_SelfStart.Checked ? 1 : 0);
            // Takes effect on each toggle, whether or not Save is pressed.
            SetSelfStart();
        }

        private void checkBox_QuitPop_ChangeUICues(object sender, UICuesEventArgs e)
        {

        }

        private void checkBox_QuitPop_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps QuitPop and GameStartQuit opposite. For example, checking QuitPop stores 1,
            // unchecks GameStartQuit and stores 0 for it. The nested handler sees no change on the
            // way back.
            _params.QuitPop = (ushort)(checkBox_QuitPop.Checked ? 1 : 0);
            checkBox_GameStartQuit.Checked = !checkBox_QuitPop.Checked;
            _params.GameStartQuit = (ushort)(checkBox_GameStartQuit.Checked ? 1 : 0);
        }

        private void checkBox_GameStartQuit_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the QuitPop handler; both fields are rewritten here, so they stay
            // opposite.
            _params.GameStartQuit = (ushort)(checkBox_GameStartQuit.Checked ? 1 : 0);
            checkBox_QuitPop.Checked = !checkBox_GameStartQuit.Checked;
            _params.QuitPop = (ushort)(checkBox_QuitPop.Checked ? 1 : 0);
        }
    }
}

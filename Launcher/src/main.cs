using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Launcher.MainView;

namespace Launcher
{
    /// <summary>
    /// The launcher's main window. It opens the Setting dialog and runs verify and repair for it;
    /// the game files live in the program folder, named by the local file list.
    /// </summary>
    public partial class main : Form
    {
        /// <summary>
        /// Game files and the server's file list are served under this folder of XmlParser.getUrl().
        /// </summary>
        private const string Platform = "Windows";
        private Setting _setting;
        private LauncherState _state = LauncherState.Idle;

        public main()
        {
            InitializeComponent();
        }

        private string ProgramFolder
        {
            get { return Application.StartupPath + "/"; }
        }

        private void main_Load(object sender, EventArgs e)
        {
            SettingData.Instance().ReadSettingJson();
            XmlParser.LoadXML();
            LauncherLog.Info("Launcher {0} started", XmlParser.getLocalVersion());
            try
            {
                CheckLauncherUpdate();
            }
            catch (Exception ex)
            {
                LauncherLog.Error("launcher update failed: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Runs when the served launcher version differs from the local one. A forced update, or a
        /// local version below forceUpdateVersion, skips the question.
        /// </summary>
        private void CheckLauncherUpdate()
        {
            string remoteVersion = XmlParser.getLauncherVersion();
            string localVersion = XmlParser.getLocalVersion();
            if (remoteVersion == localVersion)
                return;
            var (forceUpdateVersion, forceUpdate) = XmlParser.GetLauncherUpdateRequirement();
            Version local, force;
            if (Version.TryParse(localVersion, out local) && Version.TryParse(forceUpdateVersion, out force) && local < force)
                forceUpdate = true;
            if (!forceUpdate && MessageBox.Show("Launcher " + remoteVersion + " is available. Update now?", "Launcher", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (UpdateLauncher(Application.ExecutablePath))
                Application.Exit();
        }

        /// <summary>
        /// Downloads the served launcher beside launcherPath and, when its hash matches, starts
        /// Updater.exe to swap the two and start the new one. On a mismatch the download is deleted.
        /// </summary>
        public bool UpdateLauncher(string launcherPath)
        {
            string newPath = Path.Combine(Path.GetDirectoryName(launcherPath), Path.GetFileNameWithoutExtension(launcherPath) + "_new.exe");
            DownloadFile(XmlParser.getLauncherUrl(), newPath, 1, 1);
            string hash = SerializeFileJson.GetHashValue(newPath).hash;
            if (hash != XmlParser.getHash())
            {
                File.Delete(newPath);
                LauncherLog.Error("launcher download has hash {0}, expected {1}", hash, XmlParser.getHash());
                return false;
            }
            Process.Start(ProgramFolder + "Updater.exe", "\"" + launcherPath + "\" \"" + newPath + "\"");
            return true;
        }

        private void btn_setting_Click(object sender, EventArgs e)
        {
            _setting = new Setting(this);
            _setting.Show();
        }

        private void btn_facebook_Click(object sender, EventArgs e)
        {
            Process.Start(XmlParser.getFacebookUrl());
        }

        private void btn_twitter_Click(object sender, EventArgs e)
        {
            Process.Start(XmlParser.getTwitterUrl());
        }

        /// <summary>
        /// CloseFlag 0 hides the window into the tray instead of quitting.
        /// </summary>
        private void main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && SettingData.Instance().GetSetingParams().CloseFlag == 0)
            {
                e.Cancel = true;
                Hide();
                notifyIcon.Visible = true;
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            Show();
        }

        /// <summary>
        /// Checks the local files off the UI thread, then calls back the open Setting dialog.
        /// </summary>
        public void PerformVerify()
        {
            Setting setting = _setting;
            ThreadPool.QueueUserWorkItem(state =>
            {
                bool damaged = IsInstallDamaged();
                BeginInvoke(new Action(() =>
                {
                    if (damaged)
                        setting.VerifyException();
                    else
                        setting.VerifyNormal();
                }));
            });
        }

        /// <summary>
        /// True when the local file list is missing, or a file it names is missing or differs in
        /// length or hash.
        /// </summary>
        public bool IsInstallDamaged()
        {
            VersionFile localList = SerializeFileJson.ReadJsonFile(ProgramFolder + Utility.getFileListName());
            if (localList == null)
                return true;
            foreach (FileDetail item in localList.fileLst)
            {
                if (!File.Exists(ProgramFolder + item.name))
                    return true;
                FileDetail actual = SerializeFileJson.GetHashValue(ProgramFolder + item.name);
                if (actual.len != item.len || actual.hash != item.hash)
                    return true;
            }
            return false;
        }

        public void StartRepairDownload()
        {
            StartDownload(LauncherState.Downloading);
        }

        /// <summary>
        /// Deletes the files that the local file list names, and the list.
        /// </summary>
        public void PerformUninstallNoBox()
        {
            _state = LauncherState.Uninstall;
            ShowState(_state.ToString());
            string listPath = ProgramFolder + Utility.getFileListName();
            VersionFile localList = SerializeFileJson.ReadJsonFile(listPath);
            if (localList != null)
            {
                foreach (FileDetail item in localList.fileLst)
                    Utility.FileDelete(ProgramFolder + item.name);
            }
            Utility.FileDelete(listPath);
        }

        public void PerformRepair()
        {
            StartDownload(LauncherState.Repair);
        }

        private void StartDownload(LauncherState state)
        {
            _state = state;
            new Thread(() => DownloadGameFiles()) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Fetches the server's file list, downloads each entry that the local files do not match,
        /// and then writes the server list as the local one. Returns false, with the local list
        /// left as it was, when a download fails.
        /// </summary>
        public bool DownloadGameFiles()
        {
            string serverListPath = ProgramFolder + Utility.getFileListServerName();
            try
            {
                DownloadFile(Utility.GetVersionDownloadURL(XmlParser.getUrl(), Platform, Utility.getFileListServerName()), serverListPath, 0, 0);
                VersionFile serverList = SerializeFileJson.ReadJsonFile(serverListPath);
                var localDict = new Dictionary<string, FileDetail>();
                foreach (FileDetail item in serverList.fileLst)
                {
                    if (!File.Exists(ProgramFolder + item.name))
                        continue;
                    FileDetail local = SerializeFileJson.GetHashValue(ProgramFolder + item.name);
                    local.name = item.name;
                    if (!localDict.ContainsKey(local.hash))
                        localDict.Add(local.hash, local);
                }
                List<FileDetail> changed = SerializeFileJson.DiffJsonFile(serverList.fileLst, localDict);
                for (int i = 0; i < changed.Count; i++)
                {
                    DownloadFile(Utility.GetVersionDownloadURL(XmlParser.getUrl(), Platform, changed[i].name), ProgramFolder + changed[i].name, i + 1, changed.Count);
                }
                File.Copy(serverListPath, ProgramFolder + Utility.getFileListName(), true);
                _state = LauncherState.Idle;
                ShowState(_state + ": " + changed.Count + " files downloaded");
                return true;
            }
            catch (Exception ex)
            {
                LauncherLog.Error("{0} failed: {1}", _state, ex.Message);
                ShowState(_state + " failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes url to path, sub-folders made, at no more than the stored speed limit, and shows
        /// the progress as file number of count.
        /// </summary>
        private void DownloadFile(string url, string path, int number, int count)
        {
            Utility.DirectoryCreate(Path.GetDirectoryName(path));
            using (WebResponse response = WebRequest.Create(url).GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(path))
            {
                var buffer = new byte[8192];
                var watch = Stopwatch.StartNew();
                long done = 0, shown = -1000;
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    done += read;
                    long limit = SettingData.Instance().GetSppedLimit() * 1024L;
                    if (limit != 0 && done * 1000 / limit > watch.ElapsedMilliseconds)
                        Thread.Sleep((int)(done * 1000 / limit - watch.ElapsedMilliseconds));
                    if (watch.ElapsedMilliseconds - shown >= 200 || done == response.ContentLength)
                    {
                        shown = watch.ElapsedMilliseconds;
                        ShowState(string.Format("{0} {1}/{2}: {3}/{4} {5}", _state, number, count, Utility.GetDisplaySize(done),
                            Utility.GetDisplaySize(response.ContentLength), Utility.GetDisplaySpeed(done * 1000 / Math.Max(1, watch.ElapsedMilliseconds))));
                    }
                }
            }
        }

        private void ShowState(string text)
        {
            if (label_state.InvokeRequired)
                label_state.BeginInvoke(new Action(() => label_state.Text = text));
            else
                label_state.Text = text;
        }
    }
}

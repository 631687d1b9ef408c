/*
 * Gives a game launcher its shared plumbing: a buffered file logger, file and folder helpers, MD5
 * hashing, reading of JSON file manifests, and a diff that picks which server files must be
 * downloaded. Log calls append timestamped lines to a locked in-memory list, and a 3-second timer
 * moves them into a monthly file under Logs. Manifests become dictionaries keyed by name or by
 * hash, and DiffJsonFile compares a server list against the hash-keyed dictionary and removes the
 * entries it matches. The remaining code reads embedded resources, sets a Windows Run entry, and
 * downloads the remote launcher settings into a static JSON object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Net;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework;
using MetroFramework.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection.Emit;
using System.Reflection;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json.Converters;
using System.Timers;
using Microsoft.Win32;


namespace Launcher
{
    /// <summary>
    /// Static logger shared by every thread; InitLogTimer must run first to set the file name and
    /// start the flush timer, and StopLogTimer detaches it.
    /// </summary>
    internal class LauncherLog
	{
        /// <summary>
        /// Set once by InitLogTimer as "UTC_yyyy_MM_Launcher.log" and never changed afterwards.
        /// </summary>
        public static string LogStamp = "";

        /// <summary>
        /// Pending lines not yet on disk; callers add to it and the timer thread drains it, so
        /// every access locks on the list itself. 256 is only the starting capacity.
        /// </summary>
        private static List<string> LogItems = new List<string>(256);
       
        /// <summary>
        /// Log files go in a Logs folder under the application base directory.
        /// </summary>
        private static string LogPath = AppDomain.CurrentDomain.BaseDirectory;
        
        /// <summary>
        /// Reused by GetStackTrace and reset at the start of each call instead of being allocated
        /// each time.
        /// </summary>
        private static StringBuilder StackTraceStrBuilder = new StringBuilder(256);

        /// <summary>
        /// Checked by Info only; Error and Warn write even when it is false.
        /// </summary>
        public static bool Loggable = true;

        /// <summary>
        /// Flush interval in milliseconds.
        /// </summary>
        private const double timerUpdate = 3000;

        /// <summary>
        /// Stays null until InitLogTimer creates it.
        /// </summary>
        static System.Timers.Timer logTimer = null;

        public static void InitLogTimer()
        {
			string time = "UTC_";
			// The month comes from UTC plus 8 hours, so at 23:00 UTC on a month's last day the
			// stamp already names the next month.
			time += DateTime.UtcNow.AddHours(8).ToString("yyyy_MM", System.Globalization.CultureInfo.InvariantCulture);
			LogStamp = time + "_Launcher.log";
			logTimer = new System.Timers.Timer(timerUpdate);
            logTimer.Elapsed += OnLogSaveEvent;
            logTimer.AutoReset = true;
            // The first Elapsed fires 3000 ms after this, so the delete below normally runs before
            // any flush writes to the file.
            logTimer.Enabled = true;
            var logFilePath = GetCurrentLogFilePath();
            // Deleting the month's file means each launch starts that file empty instead of
            // appending to an earlier run.
            if (File.Exists(logFilePath))
            {
                File.Delete(logFilePath);
            }
        }
        /// <summary>
        /// Only stops and disposes the timer; lines still in LogItems are not written by this call,
        /// and the field keeps its reference.
        /// </summary>
        public static void StopLogTimer()
        {
            if (logTimer != null)
            {
                logTimer.Elapsed -= OnLogSaveEvent;
                logTimer.Stop();
                logTimer.Dispose();
            }
        }
        /// <summary>
        /// Builds one "    Type:Method (file:line)" line per frame from index aRemove on, so
        /// callers skip their own helper frames; aRemove must be non-negative.
        /// </summary>
        private static String GetStackTrace(int aRemove)
		{
            var st = new StackTrace(true);
            StackFrame[] frames = st.GetFrames();
            // With two frames or fewer a fixed failure text comes back; if aRemove is at least the
            // frame count the loop never runs and the result is empty.
            if (frames == null || frames.Length <= 2)
            {
                return "    GetStackTrace Failed";
            }
            StackTraceStrBuilder.Length = 0;
            for (int i = aRemove; i < frames.Length; ++i)
			{
                if (frames[i] == null)
                {
                    StackTraceStrBuilder.Append("    null\n");
                }
                else
                {
                   
                    var methodInfo = frames[i].GetMethod();
                    // ReflectedType can be null, for example for dynamic methods, so the name
                    // falls back to null.
                    var type = methodInfo.ReflectedType;
                    StackTraceStrBuilder.AppendFormat("    {0}:{1} ({2}:{3})\n", type != null ? type.FullName : null, methodInfo.Name, frames[i].GetFileName(), frames[i].GetFileLineNumber());
                }
            }
            return StackTraceStrBuilder.ToString();
        }

        //已当前时间为lognames
        private static String GetCurrentLogFileName()
		{
			// The name is fixed when InitLogTimer runs, so a run that crosses a month boundary
			// keeps writing to the file it started with.
			return LogStamp;
        }
        private static String GetCurrentLogFilePath()
        {
            if (!string.IsNullOrEmpty(LogPath))
            {
                // Uses backslash separators, so the path assumes Windows.
                return LogPath + "\\Logs\\" + GetCurrentLogFileName();
            }
            return null;
        }
        /// <summary>
        /// Timer callback on a thread-pool thread; copying and clearing under the lock keeps
        /// callers blocked only for the copy, not for the file I/O.
        /// </summary>
        public static void OnLogSaveEvent(System.Object source, ElapsedEventArgs e)
        {
            var str = GetCurrentLogFilePath();
            // Count is read without the lock only as a quick skip; the real copy happens under the
            // lock below.
            if (str != null && LogItems.Count > 0)
            {
                List<string> logItemsToSave = new List<string>();
                lock (LogItems)
                {
                    logItemsToSave.AddRange(LogItems);
                    LogItems.Clear();
                }
                FileInfo fileInfo = new FileInfo(str);
                // Creates the Logs folder if it is missing; does nothing when it already exists.
                fileInfo.Directory.Create();
                if (!File.Exists(str))
                {
                    // WriteAllLines ends every item with a newline, so this extra item leaves a
                    // blank line after the first batch in a new file.
                    logItemsToSave.Add(Environment.NewLine);
                    try
                    {
                        File.WriteAllLines(str, logItemsToSave.ToArray());
                    }
                    catch (Exception ex)
                    {
                        // The lines taken out above are not put back; this message goes into the
                        // buffer and is written on a later tick.
                        LauncherLog.Error("exception writing to log file: " + ex.ToString());
                    }
                }
                else
                {
                    try
                    {
                        File.AppendAllLines(str, logItemsToSave.ToArray());
                    }
                    catch (Exception ex)
                    {
                        LauncherLog.Error("exception writing to log file: " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// format follows string.Format rules, so a literal brace must be doubled even when args is
        /// empty. The timestamp is local time with hyphens in the time part, for example
        /// "2024-05-01 13-45-09".
        /// </summary>
        public static void Error(string format,params object[] args)
		{
            string ss = string.Format(format, args);
            ss = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + "   ---   " + ss;
            Console.WriteLine(ss);
            lock (LogItems)
                LogItems.Add(ss);
            
        }
        public static void Warn(string format, params object[] args)
		{
            string ss = string.Format(format, args);
            ss = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + "   ---   " + ss;
            Console.WriteLine(ss);
            lock (LogItems)
                LogItems.Add(ss);
        }
        public static void Info(string format, params object[] args)
        {
            // Info returns early when Loggable is off; the formatting below is skipped too.
            if (!Loggable)
                return;
            string s = string.Format(format, args);
            s = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + "   ---   " + s;
            Console.WriteLine(s);
            lock (LogItems)
                LogItems.Add(s);
        }




    }
    /// <summary>
    /// Thin static wrappers over System.IO plus URL and size formatting used by the download code.
    /// </summary>
    public class Utility
    {
        public static string ReadFileTxt(string filePath)
        {
            if (File.Exists(filePath))
            {
                // A missing file gives null rather than an exception.
                return File.ReadAllText(filePath);
            }
            return null;
        }
        //判断文件是否存在
        public static bool FileIsExists(string filePath)
        {
            if (File.Exists(filePath))
            {
                return true;
            }
            return false;
        }
        //判断文件夹是否存在
        public static bool DirectoryIsExists(string dirPath)
        {
            if (Directory.Exists(dirPath))
            {
                return true;
            }
            return false;
        }
        //判断文件夹不存在则创建
        public static void DirectoryCreate(string dirPath)
        {
            if (!DirectoryIsExists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
        }
        //删除文件夹
        public static void DirectoryDelete(string dirPath)
        {
            if (Directory.Exists(dirPath))
            {
                // Recursive: removes every file and subfolder under dirPath.
                Directory.Delete(dirPath, true);
            }
        }
        //删除文件
        public static void FileDelete(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
        //复制文件
        public static void FileCopy(string sourceFile, string targetFile)
        {
            if (File.Exists(sourceFile))
            {
                // File.Copy here does not overwrite, so it throws if targetFile already exists.
                File.Copy(sourceFile, targetFile);
            }
        }

        //判断字符串是否为空
        public static bool StringIsNullOrEmpty(string result)
        {
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }


        //递归赋值文件里的所有文件到指定文件夹里
        public static string CopyFolder(string sourceFolder, string destFolder)
        {
            try
            {
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }
                string[] files = Directory.GetFiles(sourceFolder);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    // An existing destination file is deleted first so the non-overwriting
                    // File.Copy can replace it.
                    if (File.Exists(dest))
                    {
                        File.Delete(dest);
                    }
                    File.Copy(file, dest);
                }
                string[] folders = Directory.GetDirectories(sourceFolder);
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    // Each subfolder is copied by recursion into a folder of the same name under
                    // destFolder.
                    CopyFolder(folder, dest);
                }
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        //获取区分平台的版本下载地址
        public static string GetVersionDownloadURL(string baseUrl, string platform, string filename)
        {
            // No separator is inserted after baseUrl: base "B/", platform "P", file "f" gives
            // "B/P/f".
            return string.Format("{0}{1}/{2}", baseUrl, platform, filename);
        }

        //获取区分版本和平台的列表下载地址
        public static string GetDownloadURLWithVersion(string versionBaseUrl, string platform, string filename, int version)
        {
            // Version 3 with base "B/", platform "P", file "f" gives "B/P/v3/f".
            return string.Format("{0}{1}/v{2}/{3}", versionBaseUrl, platform, version.ToString(), filename);
        }
        public static string GetBundleDownloadURLWithVersion(string baseUrl, string platform, string filename, int version)
        {
            // Same layout as GetDownloadURLWithVersion with an AssetBundles folder:
            // "B/P/v3/AssetBundles/f".
            return string.Format("{0}{1}/v{2}/AssetBundles/{3}", baseUrl, platform, version.ToString(), filename);
        }

        /// <summary>
        /// 1048576 is 1024 times 1024. For example 1536 becomes "1.50KB/s" and 500 becomes
        /// "500.00B/s"; the decimal separator follows the current culture.
        /// </summary>
        public static string GetDisplaySpeed(long downloadSpeed)
        {
            if (downloadSpeed >= 1048576)
            {
                return string.Format("{0:f2}MB/s", (downloadSpeed / 1048576.0));
            }
            if (downloadSpeed >= 1024L)
            {
                return string.Format("{0:f2}KB/s", (downloadSpeed / 1024.0));
            }
            return string.Format("{0:f2}B/s", downloadSpeed);
        }
        /// <summary>
        /// Same thresholds as GetDisplaySpeed without "/s": 3145728 becomes "3.00MB".
        /// </summary>
        public static string GetDisplaySize(long downloadSize)
        {
            if (downloadSize >= 1048576)
            {
                return string.Format("{0:f2}MB", (downloadSize / 1048576.0));
            }
            if (downloadSize >= 1024L)
            {
                return string.Format("{0:f2}KB", (downloadSize / 1024.0));
            }
            return string.Format("{0:f2}B", downloadSize);
        }

        //本地游戏文件列表的文件名
        public static string getFileListName()
        {
            // The name is read from the embedded resource strings, not hard-coded.
            return Launcher.Properties.Resources.FileJson;
        }
        //服务器游戏文件列表的文件名
        public static string getFileListServerName()
        {
            return Launcher.Properties.Resources.FileListServer;
        }
    }

    /// <summary>
    /// Returns 32 lowercase hex characters; BitConverter gives "AB-CD-…", so the dashes are removed
    /// and the text is lowercased.
    /// </summary>
    public class UtilityHash
    {
        //流的md5码，小写十六进制
        public static string GetMD5Hash(Stream stream)
        {
            // ComputeHash reads the stream from its current position to the end.
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }
    }


     public class Constant
    {
        /// <summary>
        /// Prefix used by ReadJsonVer and GetNameDictByJsonFile when isFull is false; it is joined
        /// to the relative path with the platform separator.
        /// </summary>
        public static string persistentDataPath = "C:";
    }
    //解析一个版本配置文件
    public class VersionData
    {
        //版本号
        public string version;
    }

    //下载资源详细资料
    public class FileDetail
    {
        /// <summary>
        /// len is taken as int and widened into the long field.
        /// </summary>
        public FileDetail(string name, string hash, int len)
        {
            this.name = name;
            this.hash = hash;
            this.len = len;
        }
        /// <summary>
        /// Json.NET uses this public parameterless constructor when it deserializes manifest
        /// entries.
        /// </summary>
        public FileDetail()
        {
        }

        //名称
        public string name;
        //hash值+长度
        public string hash;
        //大小
        public long len;

    }
    //解析一个大的json文件
    public class VersionFile
    {
        /// <summary>
        /// Mirrors the manifest JSON: a version string plus fileLst, the list of entries.
        /// </summary>
        public string version;
        public List<FileDetail> fileLst;
    }

    public class SwitchFile
    {
        /// <summary>
        /// Shape for a JSON object with an integer update field.
        /// </summary>
        public int update;
    }



    //正式数据解析类
    public class SerializeFileJson
    {
        //读取一个文件的md5码跟长度返回文件信息
        public static FileDetail GetHashValue(string filePath)
        {
            // Only the MD5 hex goes into hash here and the byte count goes into len; name is left
            // null. File.OpenRead throws if the file is missing.
            FileDetail entry = new FileDetail();
            using (var file = File.OpenRead(filePath))
            {
                // Length is read before hashing because hashing moves the stream to its end.
                entry.len = file.Length;
                entry.hash = UtilityHash.GetMD5Hash(file);
            }
            return entry;
        }

        //解析一个版本文件
        public static VersionData ReadJsonVer(string jsonPath, bool isFull = false)
        {
            string Filepath = jsonPath;
            //做出一个通用判断，判断是否是完整路径，如果是完整路径就不加持久化路径的前缀了
            if (!isFull)
            {
                Filepath = Constant.persistentDataPath + Path.DirectorySeparatorChar + jsonPath;
            }
            // A missing file gives null; malformed JSON makes Json.NET throw.
            if (!File.Exists(Filepath))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<VersionData>(Launcher.Utility.ReadFileTxt(Filepath));
        }

        //把一个json文件解析成对象
        public static VersionFile ReadJsonFile(string jsonPath, bool isFull = false)
        {
            // jsonPath is used exactly as given, with no persistentDataPath prefix.
            if (!File.Exists(jsonPath))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<VersionFile>(Launcher.Utility.ReadFileTxt(jsonPath));
        }


        /// <summary> 
        /// 读取一个json文件并返回一个使用hash名字索引的字典附带一个版本号
        /// </summary> 
        public static Dictionary<string, FileDetail> GetNameDictByJsonFile(string jsonPath, out string version, bool isFull = false)
        {
            string filepath = jsonPath;
            if (!isFull)
            {
                filepath = Constant.persistentDataPath + Path.DirectorySeparatorChar + jsonPath;
            }
            // version is set before the existence check so the out value is defined even when null
            // is returned.
            version = string.Empty;
            if (!File.Exists(filepath))
            {
                return null;
            }
            var ObjFile =  JsonConvert.DeserializeObject<VersionFile>(Launcher.Utility.ReadFileTxt(filepath));
            var temp = new Dictionary<string, FileDetail>();
            // The JSON must contain fileLst; a null list makes the loop below throw.
            List<FileDetail> tempLst = ObjFile.fileLst;
            version = ObjFile.version;
            foreach (FileDetail item in tempLst)
            {
                // Keyed by name; if two entries share a name, the first one is kept.
                if (!temp.ContainsKey(item.name))
                {
                    temp.Add(item.name, item);
                }
            }
            return temp;
        }

        /// <summary>
        ///  读取一个json文件并返回一个使用hash索引的字典附带一个版本号
        /// </summary>
        public static Dictionary<string, FileDetail> ReadLocalJsonFile(string jsonPath, out string version)
        {
            version = string.Empty;
            if (!File.Exists(jsonPath))
            {
                return null;
            }
            var obj= JsonConvert.DeserializeObject<VersionFile>(Launcher.Utility.ReadFileTxt(jsonPath)); 
            var temp = new Dictionary<string, FileDetail>();
            List<FileDetail> tempLst = obj.fileLst;
            version = obj.version;
            foreach (FileDetail item in tempLst)
            {
				// Two files with identical content share a hash, so only the first of them is
				// kept.
				if (!temp.ContainsKey(item.hash))
				{
                    temp.Add(item.hash, item);
                }
            }
            return temp;
        }

     
        //找出两个数组的差集，相对于A数组，B数组需要增加的内容。
        public static List<FileDetail> DiffJsonFile(List<FileDetail> serverLst, Dictionary<string, FileDetail> sourceDict)
        {
            var result = new List<FileDetail>();
            foreach (FileDetail item in serverLst)
            {
                string itemStr = item.hash;

				if (!sourceDict.ContainsKey(itemStr))
                {
                    // A hash missing from the local set means new content, so the server entry
                    // must be downloaded.
                    result.Add(item);
                }else
					{
                        var tmp = sourceDict[itemStr];
                        // Same hash with a different length or name is also queued. Example:
                        // server [a(h1,10), b(h2,20)] against local {h1:a(10), h3:c} gives [b] and
                        // leaves {h3:c}.
                        if (tmp.len != item.len || tmp.name != item.name)
                            result.Add(item);
                        // Removing the key means a later server entry with the same hash no longer
                        // finds it and is queued as missing.
                        sourceDict.Remove(itemStr);
                    }
            }
            return result;
        }
    }

}

#region Configuretion Info
namespace Launcher.Properties {
    /// <summary>
    /// Strongly typed accessors for the embedded resource strings and bitmaps, looked up by key at
    /// run time.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        /// <summary>
        /// Created on first use by the ResourceManager property below.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When null, ResourceManager lookups use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built lazily on first access, without a lock.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Launcher.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BrachFileName {
            get {
                return ResourceManager.GetString("BrachFileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Bitmap getters cast whatever GetObject returns; a missing key returns null and the cast
        /// passes null through.
        /// </summary>
        public static System.Drawing.Bitmap btn_pc_launch_fb {
            get {
                object obj = ResourceManager.GetObject("btn_pc_launch_fb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_pc_launch_fix {
            get {
                object obj = ResourceManager.GetObject("btn_pc_launch_fix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_pc_launch_twi {
            get {
                object obj = ResourceManager.GetObject("btn_pc_launch_twi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btn_pc_launch_update {
            get {
                object obj = ResourceManager.GetObject("btn_pc_launch_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap button {
            get {
                object obj = ResourceManager.GetObject("button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap button_close {
            get {
                object obj = ResourceManager.GetObject("button_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap button_continue {
            get {
                object obj = ResourceManager.GetObject("button_continue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap button_minimize {
            get {
                object obj = ResourceManager.GetObject("button_minimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap button_pause {
            get {
                object obj = ResourceManager.GetObject("button_pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap buttonUpdate {
            get {
                object obj = ResourceManager.GetObject("buttonUpdate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ConfigUrl {
            get {
                return ResourceManager.GetString("ConfigUrl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read by Utility.getFileListName.
        /// </summary>
        public static string FileJson {
            get {
                return ResourceManager.GetString("FileJson", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read by Utility.getFileListServerName.
        /// </summary>
        public static string FileListServer {
            get {
                return ResourceManager.GetString("FileListServer", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap font {
            get {
                object obj = ResourceManager.GetObject("font", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string GetBranchInfo {
            get {
                return ResourceManager.GetString("GetBranchInfo", resourceCulture);
            }
        }
        
        public static string LauncherExe {
            get {
                return ResourceManager.GetString("LauncherExe", resourceCulture);
            }
        }
        
        public static string Manifest {
            get {
                return ResourceManager.GetString("Manifest", resourceCulture);
            }
        }
        
        /// <summary>
        /// Joined directly with XmlFile in Info.getXmlFileFromUrl to form the address of the remote
        /// launcher settings.
        /// </summary>
        public static string UrlLocation {
            get {
                return ResourceManager.GetString("UrlLocation", resourceCulture);
            }
        }
        
        public static string XmlFile {
            get {
                return ResourceManager.GetString("XmlFile", resourceCulture);
            }
        }
    }
}

namespace Launcher.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so settings access is thread-safe; no setting properties
        /// are declared in this class.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }

}
#endregion
namespace Launcher.MainView
{
    /// <summary> 
    /// 开机启动
    /// </summary> 
    class StartApp
    {
        /// <summary> 
        /// 注册 开机启动
        /// </summary>      
        public static void Register(string exePath)
        {
            // Writing under HKEY_LOCAL_MACHINE needs administrator rights, or SetValue throws.
            RegistryKey R_local = Microsoft.Win32.Registry.LocalMachine;         //设置值
            // OpenSubKey with writable true returns null when the key does not exist, so it is
            // created below.
            RegistryKey R_run = R_local.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Run", true);
            if (R_run == null)
            {
                R_run = R_local.CreateSubKey("SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Run");
            }
            // The stored command is the exe path followed by " -autorun" under a fixed value name;
            // UnRegister removes that same name.
            R_run.SetValue("MELRORELLauncher", exePath + " -autorun");
            R_run.Close();
        }

        /// <summary> 
        /// 注销 开机启动
        /// </summary>      
        public static void UnRegister()
        {
            RegistryKey R_local = Microsoft.Win32.Registry.LocalMachine;   //设置值
            RegistryKey R_run = R_local.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Run", true);
            if (R_run == null)
            {
                R_run = R_local.CreateSubKey("SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Run");
            }
            // Passing false means a missing value is ignored instead of throwing.
            R_run.DeleteValue("MELRORELLauncher", false);
            R_run.Close();
        }
    }

    /// <summary>
    /// Holds the launcher settings downloaded by LoadXML in doc; until LoadXML succeeds doc is
    /// empty, and getters that read doc["launcher"] throw NullReferenceException.
    /// </summary>
    class XmlParser
    {
        /// <summary>
        /// One WebClient is shared by every LoadXML call and keeps the header set below between
        /// calls.
        /// </summary>
        private static WebClient _wc = new WebClient();
        private static JObject doc = new JObject();
        /// <summary>
        /// Launcher version read from the previous run's version.json; empty if that file was
        /// absent or had no launcher key.
        /// </summary>
        public static string localVersion = "";

        public static bool isFileExist(String pathFile)
        {
            // The path is resolved against the executable's folder, not the working directory.
            return File.Exists(Application.StartupPath + "/" + pathFile);
        }

        public static void LoadXML()
        {
            try
            {
                String Path = Application.StartupPath + "/";
                _wc.Headers["X-Game-Version"] = "1.21";
                // Synchronous download that blocks the calling thread until the response or an
                // error arrives.
                string value = _wc.DownloadString(NetworkThing.Info.getXmlFileFromUrl());

                if (isFileExist("version.json"))
                {
                    // The old file must be read before it is overwritten, so localVersion holds
                    // the previous run's launcher value.
                    localVersion = JObject.Parse(System.IO.File.ReadAllText(Path + "version.json"))["launcher"]?.ToString();
                    File.Delete(Path + "version.json");
                }

                File.Create(Path + "version.json").Close();
                // Stores only the launcherVersion token; if it is missing, null is written, the
                // Parse below throws, and the catch reports it.
                File.WriteAllText(Path + "version.json", JObject.Parse(value)["launcherVersion"]?.ToString());
                doc = JObject.Parse(System.IO.File.ReadAllText(Path + "version.json"));
            }
            catch (System.Exception ex)
            {
                // Any failure shows the full exception text; doc keeps its earlier value.
                MessageBox.Show(ex.ToString());
            }
        }

        //starter version
        public static string getLocalVersion()
        {
            if(string.IsNullOrEmpty(localVersion))
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            return localVersion;
        }

        //remote starter version
        public static string getLauncherVersion()
        {
            return doc["launcher"].ToString();
        }

        public static string getLauncherUrl()
        {


            // Throws NullReferenceException when doc has no launcher key, before the URL is built.
            string launcher = doc["launcher"].ToString();

            //new launcher path
            string newLauncherPath = $"{doc["url"]}/launchers/Launcher{doc["launcher"]}.exe";
            // With url "U" and launcher "2" the result is "U/launchers/Launcher2.exe".
            return newLauncherPath;
        }

        //return forceUpdateVersion and forceUpdate value to check for forceUpdate.
        public static (string, bool) GetLauncherUpdateRequirement()
        {
            // forceUpdateVersion is null when absent; forceUpdate defaults to false, and a JSON
            // true becomes "True", which bool.Parse accepts, while other text throws
            // FormatException.
            return (doc["forceUpdateVersion"]?.ToString(), doc["forceUpdate"] != null ? bool.Parse(doc["forceUpdate"].ToString()) : false);

        }

        //get url
        public static string getUrl()
        {
            // Throws when launcher is absent, even though only url is returned.
            string launcher = doc["launcher"].ToString();
            return  doc["url"].ToString();
        }

        public static string getFacebookUrl()
        {
            // A missing facebook key gives a fixed default address instead of an error.
            if (doc["facebook"] != null)
                return doc["facebook"].ToString();
            else
                return "www.facebook.com";
        }

        public static string getTwitterUrl()
        {
            // A missing twitter key gives a fixed default address instead of an error.
            if (doc["twitter"] != null)
                return doc["twitter"].ToString();
            else
                return "www.twitter.com";
        }

        public static string getHash()
        {
            // Needs the launcher key as well as hash; either one missing throws.
            string launcher = doc["launcher"].ToString();
            return doc["hash"].ToString();
        }
    }
}

namespace Launcher.NetworkThing
{
    class Info
    {
        //服务器上启动器版本文件的地址
        public static string getXmlFileFromUrl()
        {
            // Simple concatenation with no separator, so UrlLocation must end with one.
            return Launcher.Properties.Resources.UrlLocation + Launcher.Properties.Resources.XmlFile;
        }
    }
}

namespace Launcher
{
    /// <summary>
    /// States of a single download.
    /// </summary>
    public enum DownloadStatus
    {
        Wait,
        Stop,
        Progressing,
        Success,
        Failed
    }

    /// <summary>
    /// Callback shape taking an int code and a string.
    /// </summary>
    public delegate void FUNCTION_INT_STRING_HTTPCB(int code, string value);

    /// <summary>
    /// Phases the launcher as a whole can be in.
    /// </summary>
    public enum LauncherState
    {
        Idle,
        Downloading,
        Decompress,
        Uninstall,
        Repair,
        PendingUpdate,
        Stop
    }

    /// <summary>
    /// Only OK is defined; its value equals HTTP status 200, so it can be compared with numeric
    /// response codes.
    /// </summary>
    public enum Status
    {
        //
        // Summary:
        //     Equivalent to HTTP status 200. OK indicates that the request succeeded and
        //     that the requested information is in the response. This is the most common status
        //     code to receive.
        OK = 200,
    }
}

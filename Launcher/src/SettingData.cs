/*
 * Keeps one shared settings object and stores it as JSON in Setting.txt in the startup folder.
 * ReadSettingJson reloads it when the file exists, WriteSettingJson saves a given object and
 * adopts it, and the getters return whatever was last loaded or written.
 */
using Newtonsoft.Json;
using System.IO;
using System.Windows.Forms;

namespace Launcher
{
    public class SettingData
    {
        private SettingParams _params;
        string _settingPath = "Setting.txt";

        /// <summary>
        /// Created on the first Instance call and reused after that.
        /// </summary>
        private static SettingData _instance = null;

        private SettingData()
        {
            _params = new SettingParams();
        }

        public static SettingData Instance()
        {
            if (_instance == null)
            {
                _instance = new SettingData();
            }
            return _instance;
        }

        public ushort GetSppedLimit()
        {
            // Before any read or write, this is the SettingParams default of 0.
            return _params.SpeedLimit;
        }

        /// <summary>
        /// Replaces the whole file with the serialized settings, which become the held ones.
        /// </summary>
        public void WriteSettingJson(SettingParams setParams)
        {
            string str = JsonConvert.SerializeObject(setParams);
            string file_path = Application.StartupPath + "/";
            file_path += _settingPath;

            File.WriteAllText(file_path, str);
            // The held copy is parsed from the written string, so later caller changes to
            // setParams don't reach it.
            _params = JsonConvert.DeserializeObject<SettingParams>(str);
        }
        public SettingParams ReadSettingJson()
        {
            string file_path = Application.StartupPath + "/";
            file_path += _settingPath;

            // With no file, the object held so far is returned, which starts as defaults.
            if (File.Exists(file_path))
            {
                string str;
                str = File.ReadAllText(file_path);
                // Fields absent from the file keep their SettingParams initial values.
                _params = JsonConvert.DeserializeObject<SettingParams>(str);
            }

            return _params;
        }
        public SettingParams GetSetingParams()
        {
            return _params;
        }
    }
}

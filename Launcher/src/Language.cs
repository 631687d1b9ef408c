/*
 * Instance builds one Language on its first call, and every property and GetText call reads the
 * dictionary that this single object holds. Language.json is therefore read only when the first
 * text is asked for, and never again.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Launcher
{
    /// <summary>
    /// The launcher's texts, read once from Language.json in the program folder, a JSON object
    /// from key to text.
    /// </summary>
    public class Language
    {
        private Dictionary<string, string> _texts;

        /// <summary>
        /// Null until Instance first runs; later calls return this same object, so edits to
        /// Language.json after that are not seen.
        /// </summary>
        private static Language _instance = null;

        private Language()
        {
            string file_path = Application.StartupPath + "/Language.json";
            // A missing or malformed file throws here, out of the first Instance call, and leaves
            // _instance null, so the next call reads the file again.
            _texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file_path));
        }

        public static Language Instance()
        {
            if (_instance == null)
            {
                _instance = new Language();
            }
            return _instance;
        }

        public string GetText(string key)
        {
            // The indexer throws KeyNotFoundException for a key that the file lacks, rather than
            // returning null.
            return _texts[key];
        }

        public string RepairCapation
        {
            get { return GetText("Starter_Repair_Caption"); }
        }

        public string RepairMessage
        {
            get { return GetText("Starter_Repair_Message"); }
        }

        public string RepairExceptionMessage
        {
            get { return GetText("Starter_Repair_ExceptionMessage"); }
        }
    }
}

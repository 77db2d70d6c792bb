using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    /// <summary>
    /// The settings: key=value lines in one file under UserAppDataPath, read once and written when a value is set.
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// Stays null until the first Get, then holds the file as read once; edits made to the file
        /// afterwards by other processes are not seen.
        /// </summary>
        internal static Dictionary<string, string> values;

        public static string UserAppDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenvitor", "VideoDownloadCapture"); }
        }

        private static string SettingsFile
        {
            get { return Path.Combine(UserAppDataPath, "settings.ini"); }
        }

        public static string AppType { get { return Get("AppType"); } }

        public static string Language { get { return Get("Language", "English"); } }

        /// <summary>
        /// bool.Parse ignores case but throws FormatException on any stored text other than True or
        /// False; a missing key gives True.
        /// </summary>
        public static bool HotkeyEnabled { get { return bool.Parse(Get("HotkeyEnabled", "True")); } }

        public static Keys HotkeyRecStart { get { return GetKeys("HotkeyRecStart", Keys.Control | Keys.F9); } }

        public static Keys HotkeyRecStop { get { return GetKeys("HotkeyRecStop", Keys.Control | Keys.F10); } }

        public static Keys HotkeyRecPauseResume { get { return GetKeys("HotkeyRecPauseResume", Keys.Control | Keys.F11); } }

        public static Keys HotkeyRecToolbarShowHide { get { return GetKeys("HotkeyRecToolbarShowHide", Keys.Control | Keys.F12); } }

        public static bool HotkeyShowErrorTip
        {
            get { return bool.Parse(Get("HotkeyShowErrorTip", "True")); }
            set { Set("HotkeyShowErrorTip", value.ToString()); }
        }

        /// <summary>
        /// int.Parse throws on text that is not a number; a missing key gives 0. The same holds for
        /// the two below.
        /// </summary>
        public static int DownloadCompletedConcurrency { get { return int.Parse(Get("DownloadCompletedConcurrency", "0")); } }

        public static int DownloadCompletedConcurrencyCus { get { return int.Parse(Get("DownloadCompletedConcurrencyCus", "0")); } }

        public static int DownloadCompletedConcurrencyDec { get { return int.Parse(Get("DownloadCompletedConcurrencyDec", "0")); } }

        public static void SaveMainWindowHandle(int handle)
        {
            Set("MainWindowHandle", handle.ToString());
        }

        private static Keys GetKeys(string key, Keys defaultKeys)
        {
            // The stored text is an enum name list as Keys.ToString writes it, e.g. "F9, Control"
            // for Control|F9; an unknown name makes Enum.Parse throw.
            return (Keys)Enum.Parse(typeof(Keys), Get(key, defaultKeys.ToString()));
        }

        internal static string Get(string key, string defaultValue = "")
        {
            if (values == null)
                values = ReadPairs(SettingsFile);
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        internal static void Set(string key, string value)
        {
            // Loads the file first, so that the rewrite below keeps the keys already stored
            // instead of writing only this one.
            Get(key);
            values[key] = value;
            Directory.CreateDirectory(UserAppDataPath);
            // The whole file is rewritten on every Set, one key=value line per entry.
            File.WriteAllLines(SettingsFile, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        /// <summary>
        /// The key=value lines of a file; none when it does not exist.
        /// </summary>
        internal static Dictionary<string, string> ReadPairs(string file)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    // Only the first '=' splits, so a value may contain '='. Lines without '=' or
                    // with an empty key are skipped, and a repeated key keeps its last value.
                    int split = line.IndexOf('=');
                    if (split > 0)
                        pairs[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            return pairs;
        }
    }
}

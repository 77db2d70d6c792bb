using System;
using System.Collections.Generic;
using System.IO;
using Zenvitor.CommUtilities;

namespace Zenvitor.VideoDownloadCapture
{
    /// <summary>
    /// The texts of the program: lang/&lt;Language&gt;.txt beside the program, else lang/English.txt, else the key.
    /// </summary>
    static class Lang
    {
        private static Dictionary<string, Dictionary<string, string>> languages = new Dictionary<string, Dictionary<string, string>>();

        public static string Get(string key)
        {
            string text;
            // The chosen language is tried first, then English, then the key itself. A literal \n
            // in a file line becomes a line break, since each entry must fit on one line.
            if (GetTexts(AppSettings.Language).TryGetValue(key, out text) || GetTexts("English").TryGetValue(key, out text))
                return text.Replace("\\n", "\n");
            return key;
        }

        public static string GetComm(string key)
        {
            return Get(key);
        }

        private static Dictionary<string, string> GetTexts(string language)
        {
            Dictionary<string, string> texts;
            if (!languages.TryGetValue(language, out texts))
            {
                // A missing file is cached as an empty set, so it is never read again while the
                // program runs.
                texts = AppSettings.ReadPairs(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang", language + ".txt"));
                languages[language] = texts;
            }
            return texts;
        }
    }
}

using System.Collections.Generic;
using System.IO;

namespace Galsaro
{
    /// <summary>
    /// The framework's startup files, read from the folder SetStreamAssetsRootDir names (the app
    /// copies them there first). Each is a table of "key = value" lines; # starts a comment.
    /// </summary>
    public class FrameworkSetup : Singleton<FrameworkSetup>
    {
        public const string ConfigFile = "config/config.txt";
        public const string DictionaryFile = "data/dictionary.txt";
        public const string WindowFile = "data/uiwindow.txt";

        private string mRootDir = string.Empty;
        private Dictionary<string, Dictionary<string, string>> mTables = new Dictionary<string, Dictionary<string, string>>();

        public void SetStreamAssetsRootDir(string dir)
        {
            mRootDir = dir;
        }

        /// <summary>
        /// Reads the three startup files; a missing one is logged and left empty.
        /// </summary>
        public void LoadFiles()
        {
            foreach (string file in new[] { ConfigFile, DictionaryFile, WindowFile })
            {
                var table = new Dictionary<string, string>();
                string path = Path.Combine(mRootDir, file);
                if (!File.Exists(path))
                {
                    LoggerSystem.Instance.Error("FrameworkSetup    missing " + path);
                }
                else
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.IndexOf('=');
                        if (line.TrimStart().StartsWith("#") || eq < 0)
                        {
                            continue;
                        }
                        table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
                mTables[file] = table;
            }
        }

        /// <summary>
        /// The value of a key in one of the startup files, or null.
        /// </summary>
        public string GetValue(string file, string key)
        {
            Dictionary<string, string> table;
            string value;
            if (mTables.TryGetValue(file, out table) && table.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}

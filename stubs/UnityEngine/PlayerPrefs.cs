// Stand-in for the Unity engine: PlayerPrefs, kept in a UTF-8 file in the working folder so that
// a saved game continues at the next start.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                        foreach (string line in File.ReadAllLines(FileName, Encoding.UTF8))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                                values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }

        /// <summary>
        /// Unlike Unity, which keeps changes in memory until PlayerPrefs.Save or quit, this stub
        /// rewrites the whole file on every changed value.
        /// </summary>
        static void Put(string key, string value)
        {
            if (Values.TryGetValue(key, out string old) && old == value)
                return;
            values[key] = value;
            Save();
        }

        static void Save()
        {
            var text = new StringBuilder();
            foreach (var pair in values)
                text.Append(pair.Key).Append('\t').Append(pair.Value).Append('\n');
            File.WriteAllText(FileName, text.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// The stub parses whatever string is stored, so a key set with SetString("5") reads back
        /// as 5 here.
        /// </summary>
        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            Put(key, value.ToString());
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string v) ? v : "";
        }

        public static void SetString(string key, string value)
        {
            Put(key, value);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}

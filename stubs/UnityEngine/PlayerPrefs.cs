// Stand-in for the Unity engine's PlayerPrefs: int keys in a plain text file, one key=value a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        /// <summary>The file the keys live in; the host may point it elsewhere.</summary>
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, int> all()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    int equals = line.LastIndexOf('=');
                    if (equals > 0 && int.TryParse(line.Substring(equals + 1).Trim(), out int value))
                    {
                        values[line.Substring(0, equals).Trim()] = value;
                    }
                }
            }
            return values;
        }

        static void save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static int GetInt(string key)
        {
            return all().TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            all()[key] = value;
            // Every SetInt rewrites the whole file at once, whereas Unity holds changes in memory
            // until PlayerPrefs.Save or a normal quit.
            save();
        }

        public static bool HasKey(string key)
        {
            return all().ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            all().Remove(key);
            save();
        }
    }
}

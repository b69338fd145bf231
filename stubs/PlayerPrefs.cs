// Stand-in for Unity's PlayerPrefs: keys kept in a file under Application.persistentDataPath, written by Save and read on first use.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        // One key and its value a line, a tab between
        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, string>();
                if (!File.Exists(FilePath)) return prefs;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] pair = line.Split('\t');
                    prefs[pair[0]] = pair[1];
                }
                return prefs;
            }
        }

        public static void SetString(string key, string value) => Prefs[key] = value;
        public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) => Prefs.Remove(key);

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Prefs) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        // The next use reads the file again, as a new start of the game does.
        internal static void Unload() => prefs = null;
    }
}

// Stand-in for PreviewLabs.PlayerPrefs, the saved-data store: the values live in memory and Flush
// writes them to a file under Application.persistentDataPath, which a later run reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFile;

        private static string FilePath
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        /// <summary>
        /// The store of the current data path, read from its file when the path changes.
        /// </summary>
        private static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFile != FilePath)
                {
                    loadedFile = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(
                            p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return Values.TryGetValue(key, out string value) ? bool.Parse(value) : defaultValue;
        }

        public static void SetBool(string key, bool value) { Values[key] = value.ToString(); }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Flush()
        {
            File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }

        /// <summary>
        /// Empties the store and its file.
        /// </summary>
        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FilePath);
        }
    }
}

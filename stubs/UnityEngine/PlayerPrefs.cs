// Stand-in for the Unity engine, not the engine itself: PlayerPrefs kept in a plain text file,
// one "type<TAB>key<TAB>value" line a key, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The file that keeps the values; the host may point it elsewhere.</summary>
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "playerprefs.txt");
        static Dictionary<string, object> values;
        static string loadedPath;

        static Dictionary<string, object> Values
        {
            get
            {
                if (loadedPath == path) return values;
                values = new Dictionary<string, object>();
                loadedPath = path;
                if (File.Exists(path))
                    foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                        values[f[1]] = f[0] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                            : f[0] == "float" ? (object)float.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Unity also has getters that take a default value, and HasKey, DeleteKey, DeleteAll and
        /// Save. This stub has none of them, so a missing key here can only give 0, 0f or an empty
        /// string.
        /// </summary>
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }
}

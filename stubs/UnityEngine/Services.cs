// Stands in for the Unity engine: saved preferences, logging, resources, the screen and the headset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>Kept in a file in the working folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, string> _values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            string[] pair = line.Split('\t');
                            _values[pair[0]] = pair[1];
                        }
                    }
                }
                return _values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in _values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FileName, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Parses the stored text, so reading a key saved with SetString through GetInt can
            // throw here, where Unity gives the default value.
            return HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, value); }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static void DeleteAll()
        {
            _values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
        }
    }

    public static class Resources
    {
        /// <summary>One asset for each file in the game's Resources/path folder, in name order.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            Array.Sort(files, StringComparer.Ordinal);
            return Array.ConvertAll(files, f => new T { name = Path.GetFileNameWithoutExtension(f) });
        }
    }

    /// <summary>A Cardboard phone's screen.</summary>
    public static class Screen
    {
        /// <summary>
        /// These are fixed values here, where Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }
}

namespace UnityEngine.VR
{
    /// <summary>A Cardboard headset.</summary>
    public static class VRDevice
    {
        /// <summary>
        /// Always reports a Cardboard headset here, and the VR settings below are fixed too, where
        /// Unity reads them from the device.
        /// </summary>
        public static string model { get { return "Cardboard"; } }
    }

    public static class VRSettings
    {
        public static bool enabled { get { return true; } }
        public static int eyeTextureWidth { get { return 1280; } }
        public static int eyeTextureHeight { get { return 1440; } }
    }
}

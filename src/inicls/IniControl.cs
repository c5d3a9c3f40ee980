using System;
using System.IO;

namespace inicls
{
    public static class IniControl
    {
        /// <summary>
        /// The value of key in [section] of the INI file; "" when the file, the section or the
        /// key is missing.
        /// </summary>
        public static string getIni(string file, string section, string key)
        {
            if (!File.Exists(file))
            {
                return "";
            }
            string current = "";
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                }
                else if (current.Equals(section, StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                {
                    string[] kv = line.Split(new char[] { '=' }, 2);
                    if (kv[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        return kv[1].Trim();
                    }
                }
            }
            return "";
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace TwitterTM
{
    /// <summary>
    /// An INI file of [sections] and key=value lines. Section and key names match without regard
    /// to case; a missing file, section or key reads as the default.
    /// </summary>
    public class CFileINI
    {
        private string m_Path;

        public CFileINI(string path)
        {
            m_Path = path;
        }

        public string ReadValue(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int sectionEnd;
            int index = FindKey(lines, section, key, out sectionEnd);
            if (index < 0)
                return defaultValue;
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Reads the "1" or "0" that WriteValue stores for a flag.
        /// </summary>
        public bool ReadValue(string section, string key, bool defaultValue)
        {
            return ReadValue(section, key, defaultValue ? "1" : "0").Equals("1");
        }

        /// <summary>
        /// Creates the file, or adds or replaces the key in its section, keeping the other lines.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int sectionEnd;
            int index = FindKey(lines, section, key, out sectionEnd);
            if (index >= 0)
            {
                lines[index] = key + "=" + value;
            }
            else if (sectionEnd >= 0)
            {
                lines.Insert(sectionEnd, key + "=" + value);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(m_Path, lines.ToArray());
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(m_Path))
                return new List<string>();
            return new List<string>(File.ReadAllLines(m_Path));
        }

        /// <summary>
        /// Returns the index of the key's line in the section, or -1. sectionEnd is the index just
        /// after the section's last line, or -1 when there is no such section.
        /// </summary>
        private int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            bool inSection = false;
            sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    inSection = line.Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                }
                else if (inSection && line.Length > 0)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                        return i;
                    sectionEnd = i + 1;
                }
            }
            return -1;
        }
    }
}

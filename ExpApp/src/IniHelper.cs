/*
 * Reads and writes string values in INI-style files made of "[section]" headers and "key=value"
 * lines, all in managed code. The static Default methods target a conf.ini file in a per-event
 * subfolder of the application startup folder, while an instance works on the path it was given.
 * Writes escape backslashes and newlines, then the line-based writer rewrites the whole file.
 * Reads find the value with the line-based reader and then undo that escaping.
 */
using System;
using System.Text;

namespace ExpApp
{
    class IniHelper
    {
        /// <summary>
        /// The "{0}" path segment is filled with the event id, so event id "E1" gives
        /// StartupPath\E1\conf.ini.
        /// </summary>
        static string iniPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "{0}", "conf.ini");
        private string m_iniPath;

        public IniHelper(String iniPath)
        {
            this.m_iniPath = iniPath;
        }

        public static void IniWriteValueDefault(String section, String key, String value,String eventid)
        {
            IniHelper helper = new IniHelper(string.Format(iniPath, eventid));
            helper.IniWriteValue(section, key, value);
        }

        public static String IniReadValueDefault(String section, String key, String eventid)
        {
            IniHelper helper = new IniHelper(string.Format(iniPath, eventid));
            return helper.IniReadValue(section, key);
        }

        // Managed forms of kernel32's two profile calls (Mono has none): "[section]" lines and "key=value" lines.
        private static long WritePrivateProfileString(string section, string key,
            string val, string filePath)
        {
            // Existing lines are kept, and a missing file starts out empty. The section is found
            // by an exact, case-sensitive match on the trimmed header line, and is appended at the
            // end if it is absent.
            var lines = new System.Collections.Generic.List<string>(System.IO.File.Exists(filePath) ? System.IO.File.ReadAllLines(filePath) : new string[0]);
            int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (start < 0) { lines.Add("[" + section + "]"); start = lines.Count - 1; }
            // The section runs to the next line that starts with "[", or to the end of the file.
            // Inside it, the first line whose text before the first '=' trims to the key is
            // replaced; otherwise the pair is inserted at the section's end. For example, writing
            // y into [a] of "[a]", "x=1", "[b]" puts "y=v" at index 2, before "[b]".
            int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
            if (end < 0) end = lines.Count;
            int at = lines.FindIndex(start + 1, end - start - 1, l => l.Split('=')[0].Trim() == key);
            if (at >= 0) lines[at] = key + "=" + val; else lines.Insert(end, key + "=" + val);
            var dir = System.IO.Path.GetDirectoryName(filePath);
            // The folder is created first so that a new event's subfolder exists; the method
            // returns 1 on every path that completes.
            if (!string.IsNullOrEmpty(dir)) System.IO.Directory.CreateDirectory(dir);
            System.IO.File.WriteAllLines(filePath, lines);
            return 1;
        }

        private static int GetPrivateProfileString(string section, string key, string def,
            StringBuilder retVal, int size, string filePath)
        {
            // Each "[...]" line sets the current section. Only lines with an '=' after the first
            // character count, and the first matching key wins. Its value is everything after the
            // first '=', so " k = a=b " in the right section yields " a=b". A missing file,
            // section or key leaves def.
            string value = def, current = null;
            if (System.IO.File.Exists(filePath))
                foreach (var line in System.IO.File.ReadAllLines(filePath))
                {
                    var t = line.Trim();
                    if (t.StartsWith("[") && t.EndsWith("]")) current = t.Substring(1, t.Length - 2);
                    else if (current == section && t.IndexOf('=') > 0 && t.Substring(0, t.IndexOf('=')).Trim() == key)
                    { value = t.Substring(t.IndexOf('=') + 1); break; }
                }
            // The result is cut to size - 1 characters, so a size of 2550 returns at most 2549.
            if (value.Length > size - 1) value = value.Substring(0, size - 1);
            retVal.Append(value);
            return value.Length;
        }

       
        public void IniWriteValue(String section, String key, String value)
        {
            // INI values are single-line, so newlines are stored as the two characters \n and
            // restored on read; a backslash is stored doubled, so a \n already in the text comes
            // back as written. A null value throws here.
            value = value.Replace("\\", "\\\\").Replace("\n", "\\n");
            IniHelper.WritePrivateProfileString(section, key, value, this.m_iniPath);
        }

        public String IniReadValue(String section, String key)
        {
            StringBuilder buffer = new StringBuilder(2550);
            IniHelper.GetPrivateProfileString(section, key, "", buffer, 2550, this.m_iniPath);
            // One left-to-right pass turns \\ into \ and \n into a newline. So the stored text
            // a\\n comes back as a backslash followed by n, not as a newline, and a backslash
            // before any other character is left as it is.
            return System.Text.RegularExpressions.Regex.Replace(buffer.ToString(), @"\\(\\|n)", m => m.Groups[1].Value == "n" ? "\n" : "\\");
        }

    }
}

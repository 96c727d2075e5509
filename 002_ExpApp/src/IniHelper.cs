using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ExpApp
{
    class IniHelper
    {
        /// <summary>
        /// {0} is the event id, so "E1" gives StartupPath\E1\conf.ini. Each event has its own file.
        /// </summary>
        static string iniPath = System.Windows.Forms.Application.StartupPath + "\\{0}\\conf.ini";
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

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def,
            StringBuilder retVal, int size, string filePath);

       
        public void IniWriteValue(String section, String key, String value)
        {
            // INI values are single-line, so newlines are stored as the two characters \n and
            // restored on read. A null value throws here.
            value = value.Replace("\n", "\\n");
            IniHelper.WritePrivateProfileString(section, key, value, this.m_iniPath);
        }

        public String IniReadValue(String section, String key)
        {
            // Values longer than 2549 characters come back truncated. A missing key or file gives
            // an empty string.
            StringBuilder StringBuilder1 = new StringBuilder(2550);
            IniHelper.GetPrivateProfileString(section, key, "", StringBuilder1, 2550, this.m_iniPath);
            return StringBuilder1.ToString().Replace("\\n", "\n");
        }

    }
}

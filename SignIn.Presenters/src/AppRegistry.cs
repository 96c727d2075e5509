/*
 * Checks for and creates a URL-protocol entry under HKEY_CLASSES_ROOT named wall31, whose
 * shell\open\command default value launches the client executable with the link as its argument.
 * WriteRegistry creates the keys only when IsRegistryExit does not report them as present with the
 * expected command. Creating them needs write access to the classes root; without it the user gets
 * a message box and the protocol stays unregistered.
 */
using System;
using System.Windows.Forms;
using SignIn.Core;

namespace SignIn.Presenters
{
    public class AppRegistry
    {
        /// <summary>
        /// Shaped as "&lt;DbPath&gt;&lt;exe&gt;" "%1": DbPath is joined to the file name with no
        /// separator, so it must already end with one, and Windows puts the invoked link in place
        /// of %1.
        /// </summary>
        static readonly string FilePath;
        static AppRegistry()
        {
            FilePath = string.Format("\"{0}{1}\" \"%1\"", EntityHelper.DbPath, "31微信墙客户端.exe");
        }

        public static bool IsRegistryExit()
        {
            try
            {
                Microsoft.Win32.RegistryKey pRegKey = Microsoft.Win32.Registry.ClassesRoot;
                // Each level is opened writable, so a key the user cannot write also makes the
                // check fail through the catch below, which leads WriteRegistry to try creating
                // it.
                Microsoft.Win32.RegistryKey currentKeyChild = pRegKey.OpenSubKey("wall31", true);

                if (currentKeyChild == null) { return false; }
                currentKeyChild = currentKeyChild.OpenSubKey("shell", true);
                if (currentKeyChild == null) { return false; }
                currentKeyChild = currentKeyChild.OpenSubKey("open", true);
                if (currentKeyChild == null) { return false; }
                currentKeyChild = currentKeyChild.OpenSubKey("command", true);
                if (currentKeyChild == null) { return false; }
                var kv = currentKeyChild.GetValue("", true);
                if (kv == null) { return true; }

                // Case is ignored, so the same path in different letter case still counts as
                // registered; any other path, such as one left by a moved install, returns false.
                return kv.ToString().Equals(FilePath, StringComparison.OrdinalIgnoreCase);
            }
            catch { }

            return false;
        }

        public static void WriteRegistry()
        {
            if (!IsRegistryExit())
            {
                GenerateRegistry();
            }
        }

        private static bool GenerateRegistry()
        {
            try
            {
                System.Security.AccessControl.RegistrySecurity regsecure = new System.Security.AccessControl.RegistrySecurity();
                // Grants the current domain user query, set, create-subkey, enumerate, notify,
                // delete and read-permission rights; ContainerInherit passes the rule to the
                // subkeys created below with the same security object.
                System.Security.AccessControl.RegistryAccessRule rules = new System.Security.AccessControl.RegistryAccessRule(
                    Environment.UserDomainName + "\\" + Environment.UserName,
                    System.Security.AccessControl.RegistryRights.QueryValues | System.Security.AccessControl.RegistryRights.SetValue
                    | System.Security.AccessControl.RegistryRights.CreateSubKey
                    | System.Security.AccessControl.RegistryRights.EnumerateSubKeys | System.Security.AccessControl.RegistryRights.Notify
                    | System.Security.AccessControl.RegistryRights.Delete | System.Security.AccessControl.RegistryRights.ReadPermissions,
                    System.Security.AccessControl.InheritanceFlags.ContainerInherit,
                    System.Security.AccessControl.PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow);

                regsecure.AddAccessRule(rules);

                Microsoft.Win32.RegistryKey rootKey = Microsoft.Win32.Registry.ClassesRoot;
                Microsoft.Win32.RegistryKey currentkeyChild = rootKey.CreateSubKey("wall31", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, regsecure);

                if (currentkeyChild == null) { return false; }
                currentkeyChild.SetValue("URL Protocol", FilePath);

                Microsoft.Win32.RegistryKey companyInfo = currentkeyChild.CreateSubKey("shell", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, regsecure);
                if (companyInfo == null) { return false; }
                Microsoft.Win32.RegistryKey compaynyInfo = companyInfo.CreateSubKey("open", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, regsecure);
                if (compaynyInfo == null) { return false; }
                Microsoft.Win32.RegistryKey compayInfo = compaynyInfo.CreateSubKey("command", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, regsecure);
                if (compayInfo == null) { return false; }
                // A null name sets the key's default value, which is the command line Windows
                // runs.
                compayInfo.SetValue(null, FilePath);            // -- %1
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("无权限操作注册表，会导致消息链接无法打开，请联系IT以管理员身份运行一次此程序。");
            }

            return false;
        }
    }
}

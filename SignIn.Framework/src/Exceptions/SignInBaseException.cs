/*
 * Base for the framework's exceptions. It localizes the message through SR.GetResource and records
 * the entry assembly's version and the OS version, which ToString places in front of the standard
 * exception text.
 */
using SignIn.Framework.Resource;
using System;

namespace SignIn.Framework.Exceptions
{
    public class SignInBaseException:Exception
    {
        public SignInBaseException(string message, Exception innerException = null)
            : base(SR.GetResource(message), innerException)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() != null)
            {
                this.Version = "v" + System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            }
            this.OsVersion = System.Environment.OSVersion;
        }

        public string Version { get; private set; }

        public OperatingSystem OsVersion { get; private set; }

        public override string ToString()
        {
            var r = base.ToString();
            return string.Format("Version:{0}    OsVersion:{1}\r\n{2}", Version, OsVersion, r);
        }
    }
}

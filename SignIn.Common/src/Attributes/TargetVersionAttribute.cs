using System;

namespace SignIn.Common.Attributes
{
    /// <summary>
    /// Names the program version a member was added for, e.g. "5.6.8.x".
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TargetVersionAttribute : Attribute
    {
        public TargetVersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; private set; }
    }
}

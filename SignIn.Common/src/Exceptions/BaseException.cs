/*
 * Abstract base for the project's exceptions. When an exception is created, it records the entry
 * assembly's version prefixed with v, or just v when no version is set.
 */
using System;
using System.Reflection;

namespace SignIn.Common.Exceptions
{
    public abstract class BaseException : Exception
    {
        protected BaseException(string message, Exception innerException= null) : base(message, innerException)
        {
            this.Version = "v" + Assembly.GetEntryAssembly().GetName().Version?.ToString();
        }

        public string Version { get; private set; }
        
    }
}

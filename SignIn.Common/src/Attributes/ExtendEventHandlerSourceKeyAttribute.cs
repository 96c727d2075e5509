using System;

namespace SignIn.Common.Attributes
{
    /// <summary>
    /// Names an event a plug-in handler (IExtendEventHandler) is called for; one handler may carry
    /// several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ExtendEventHandlerSourceKeyAttribute : Attribute
    {
        public ExtendEventHandlerSourceKeyAttribute(string eventKeyName)
        {
            EventKeyName = eventKeyName;
        }

        public string EventKeyName { get; private set; }
    }
}

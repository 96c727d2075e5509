/*
 * Event data carrying a single selected flag, set at construction and read-only after that.
 */
using SignIn.Entity;
using System;
using System.Xml.Serialization;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 选择状态变更事件参数
    /// </summary>
    public class SelectStateChangedEventArgs : System.EventArgs
    {
        public SelectStateChangedEventArgs(bool selected)
        {
            Selected = selected;
        }

        public bool Selected { get; private set; }
    }
}

/*
 * Carries the print groups that were just printed.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 表示新的分组已被打印
    /// </summary>
    public class NewGroupsPrintedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 初始化一个新的新的分组已被打印事件参数
        /// </summary>
        /// <param name="groups">打印分组</param>
        public NewGroupsPrintedEventArgs(List<CLPrintGroup> groups)
        {
            // Null is rejected but an empty list is allowed. AsReadOnly wraps the list, so
            // handlers cannot edit it but still see later changes the caller makes to it.
            if (groups == null)
                throw new ArgumentNullException("groups");

            Groups = groups.AsReadOnly();
        }

        /// <summary>
        /// 获取已被打印的分组
        /// </summary>
        public IReadOnlyCollection<CLPrintGroup> Groups { get; private set; }
    }
}

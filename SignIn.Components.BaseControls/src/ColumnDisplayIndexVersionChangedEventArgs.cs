/*
 * Carries the two layout snapshots passed when the grid records a new column-order version. The
 * new snapshot is required. The previous one may be null, as on the first recorded change, when no
 * version was active yet.
 */
using System;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 显示布局改变EventArgs
    /// </summary>
    public class ColumnDisplayIndexVersionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 构造 ColumnDisplayIndexVersionChangedEventArgs 类的新实例
        /// </summary>
        /// <param name="newVersion">新的版本</param>
        /// <param name="oldVersion">旧版本</param>
        public ColumnDisplayIndexVersionChangedEventArgs(ColumnDisplayInfoVersion newVersion, ColumnDisplayInfoVersion oldVersion)
        {
            if (newVersion == null)
            {
                throw new ArgumentNullException("newVersion");
            }

            NewVersion = newVersion;
            // OldVersion is not null-checked. The grid passes null here when nothing was recorded
            // before the change.
            OldVersion = oldVersion;
        }

        /// <summary>
        /// 获取新的版本
        /// </summary>
        public ColumnDisplayInfoVersion NewVersion { get; private set; }

        /// <summary>
        /// 获取旧版本
        /// </summary>
        public ColumnDisplayInfoVersion OldVersion { get; private set; }
    }
}

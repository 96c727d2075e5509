/*
 * Event data telling handlers whether a canvas change left the canvas modified; the flag is fixed
 * at construction and defaults to false.
 */
using System;

namespace SignIn.ChestCardDesigner.EventArgs
{
    /// <summary>
    /// 表示画布发生变化
    /// </summary>
    public class CanvasChangedEventArgs : System.EventArgs
    {
        public CanvasChangedEventArgs(bool modified = false)
        {
            this.Modified = modified;
        }

        /// <summary>
        /// 获取一个值表示画布是否已经变更
        /// </summary>
        public bool Modified { get; private set; }
    }
}

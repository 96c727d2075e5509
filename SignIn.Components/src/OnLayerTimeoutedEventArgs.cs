/*
 * Event data holding one integer key, which the constructor sets and other code can only read.
 */
using System;

namespace SignIn.Components {

    /// <summary>
    /// 图层超时事件
    /// </summary>
    public class OnLayerTimeoutedEventArgs : EventArgs {
        public OnLayerTimeoutedEventArgs (int key) {
            this.Key = key;
        }
        public Int32 Key { get; private set; }
    }
}

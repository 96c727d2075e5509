/*
 * Delivers a received signature image to handlers. The constructor keeps the given Image reference
 * as is and accepts null.
 */
using System;
using System.Drawing;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 表示接收到签名图片时引发的事件的事件参数
    /// </summary>
    public class RecivedSignImageEventArgs : System.EventArgs
    {
        public RecivedSignImageEventArgs(Image signImage)
        {
            SignImage = signImage;
        }

        /// <summary>
        /// 获取接收到的签名图片本地对象
        /// </summary>
        public Image SignImage { get; private set; }
    }
}

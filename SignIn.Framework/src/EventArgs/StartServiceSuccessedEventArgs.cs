/*
 * Event data carrying the URL of a service that started successfully, stored as passed and
 * read-only.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 启动服务成功事件参数
    /// 传递服务器网址
    /// </summary>
    public class StartServiceSuccessedEventArgs : System.EventArgs
    {
        public string ServiceUrl { get; private set; }

        public StartServiceSuccessedEventArgs(string serviceUrl)
        {
            ServiceUrl = serviceUrl;
        }
    }
}

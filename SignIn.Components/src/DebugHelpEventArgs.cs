namespace SignIn.Components
{
    /// <summary>
    /// 自动模式调试消息（ApplicationFramework.Notify("debug", …) 传给调试窗口）
    /// </summary>
    public class DebugHelpEventArgs : System.EventArgs
    {
        public DebugHelpEventArgs(string message)
        {
            // The message is set only here; handlers can read it but not change it.
            Message = message;
        }

        public string Message { get; private set; }
    }
}

namespace SignIn.SelfService.Core.EventArgs
{
    /// <summary>
    /// A command sent by the owner program through the local service (/signmachinesendcmd), "name:param".
    /// </summary>
    public class SendCmdEventArgs : System.EventArgs
    {
        public SendCmdEventArgs(string cmd)
        {
            this.Cmd = cmd;
        }

        public string Cmd { get; private set; }
    }
}

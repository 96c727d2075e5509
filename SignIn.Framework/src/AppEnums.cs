/*
 * Declares the application run states and a progress callback whose message and waiting-layer flag
 * are optional.
 */
using SignIn.Framework.Interface;

namespace SignIn.Framework
{
    public enum AppStatus
    {
        Running,
        Stopping,
        Stoped,
        WaitLogin
    }

    public delegate void ProgressReporter(int progress, string msg = "", bool showInWaitingLayer = true);
}

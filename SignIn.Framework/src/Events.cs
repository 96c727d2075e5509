/*
 * Defines event argument types that carry either the newly current wall entity or a changed URL to
 * subscribers, read-only after construction.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework
{
    public class CurrentWallChangedEventArgs : System.EventArgs
    {
        public CurrentWallChangedEventArgs(CLWall currentWall)
        {
            CurrentWall = currentWall;
        }

        public CLWall CurrentWall { get; private set; }
    }
    public class UrlChangedEventArgs : System.EventArgs
    {
        public UrlChangedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}

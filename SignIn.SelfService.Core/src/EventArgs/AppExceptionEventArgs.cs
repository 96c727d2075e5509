/*
 * Event data holding an exception and a title that defaults to empty; neither can be changed after
 * construction.
 */
using System;

namespace SignIn.SelfService.Core.EventArgs
{
   public  class AppExceptionEventArgs : System.EventArgs
    {
        public string Title { get; private set; }
        public Exception Exception { get; private set; }
        public AppExceptionEventArgs(Exception exception, string title = "")
        {
            this.Exception = exception;
            this.Title = title;
        }
    }
}

/*
 * An Exception subclass, not EventArgs, with only a parameterless constructor.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class ExceptionEventArgs : System.Exception
    {
        public ExceptionEventArgs():base()
        {

        }
    }
}

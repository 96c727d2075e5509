/*
 * Carries the running parameters now in effect; null is refused, so CurrentParameter is always set
 * when a handler receives it.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class RunningParameterChangedEventArgs : System.EventArgs
    {
        public RunningParameterChangedEventArgs(RunningParameter parameter)
        {
            if(parameter==null)
                throw new ArgumentNullException("parameter");

            CurrentParameter = parameter;
        }

        public RunningParameter CurrentParameter { get; private set; }
    }
}

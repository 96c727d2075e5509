/*
 * Event data for a changed running parameter. Unlike the other event args here, it rejects null,
 * so handlers can read CurrentParameter without checking it first.
 */
using System;

namespace SignIn.Framework
{
    public class RunningParameterChangedEventArgs : EventArgs
    {
        public RunningParameterChangedEventArgs(RunningParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            this.CurrentParameter = parameter;
        }

        public RunningParameter CurrentParameter { get; private set; }
    }
}

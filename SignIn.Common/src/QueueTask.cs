/*
 * Pairs a delegate with the argument it should receive.
 */
using System;

namespace SignIn.Common
{
    public class QueueTask
    {
        public object Param;
        public Action<object> CurrentTask;
    }
}

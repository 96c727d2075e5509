/*
 * Carries the activity that has just become current and the one it replaced, so handlers can
 * compare them. Both values are stored as given, with no null check.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework
{
    public class CurrentEventChangedEventArgs : EventArgs
    {
        public CurrentEventChangedEventArgs(CLEvent currentEvent, CLEvent oldEvent)
        {
            this.CurrentEvent = currentEvent;
            this.OldEvent = oldEvent;
        }

        /// <summary>
        /// 原来的活动
        /// </summary>
        public CLEvent OldEvent { get; private set; }

        /// <summary>
        /// 当前的活动
        /// </summary>
        public CLEvent CurrentEvent { get; private set; }
    }
}

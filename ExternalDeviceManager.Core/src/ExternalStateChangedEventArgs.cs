/*
 * Event data for a device state change: the old state, the new state and when the change happened.
 */
using System;

namespace ExternalDeviceManager.Core
{
    public class ExternalStateChangedEventArgs:EventArgs
    {
        /// <summary>
        /// Stamps the local time at construction; the other overload takes the time from the
        /// caller.
        /// </summary>
        public ExternalStateChangedEventArgs(ExternalDeviceState oldState,ExternalDeviceState newState)
        {
            OldState = oldState;
            NewState = newState;
            ChangedTime = DateTime.Now;
        }

        public ExternalStateChangedEventArgs(ExternalDeviceState oldState, ExternalDeviceState newState, DateTime changedTime)
        {
            OldState = oldState;
            NewState = newState;
            ChangedTime = changedTime;
        }

        public ExternalDeviceState OldState { get; private set; }

        public ExternalDeviceState NewState { get; private set; }

        public DateTime ChangedTime { get; private set; }
    }
}

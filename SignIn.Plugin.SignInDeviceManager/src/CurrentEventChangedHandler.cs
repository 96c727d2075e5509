/*
 * Turns a change of the current event into device operation log entries under one shared session
 * id. It queues an exit record for the old event and an enter record for the new one. Temporary
 * events and changes that keep the same event id are skipped. Nothing is queued when no user is
 * signed in or the user is the built-in spot online user.
 */
using System;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;

namespace SignIn.Plugin.SignInDeviceManager
{
    [ExtendEventHandlerSourceKey("CurrentEventChanged")]
    public class CurrentEventChangedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            var currentEventArgs = args as CurrentEventChangedEventArgs;
            if (currentEventArgs != null)
            {
                // Shared by both records so the exit and enter of one switch can be matched.
                var sessionId = Guid.NewGuid().ToString();

                if (currentEventArgs.OldEvent != null && !currentEventArgs.OldEvent.IsTemp)
                {
                    //如果新会议为null或者旧会议的ID不等于新会议时才添加离开会议记录
                    if (currentEventArgs.CurrentEvent == null || (!currentEventArgs.CurrentEvent.IsTemp && currentEventArgs.CurrentEvent.EventId != currentEventArgs.OldEvent.EventId))
                    {
                        //如果是离开临时会议、点离线切换临时会议    则不记录
                        if (ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId != Builtin.SpotOnlineUserId)
                        {
                            // Example: a normal user switching from event 3 to event 8 queues an
                            // exit for 3 here and an enter for 8 below. If the new event is
                            // temporary, neither is queued, since the enter check below also skips
                            // temporary events.
                            SignInDeviceOperationLogManager.Default.SaveExitEventLog(currentEventArgs.OldEvent,sessionId);
                        }
                    }
                }
                if (currentEventArgs.CurrentEvent != null && !currentEventArgs.CurrentEvent.IsTemp)
                {
                    //如果旧会议为null、为临时会议或者旧会议的ID不等于新会议时才添加进入会议记录
                    if (currentEventArgs.OldEvent == null || currentEventArgs.OldEvent.IsTemp || currentEventArgs.OldEvent.EventId != currentEventArgs.CurrentEvent.EventId)
                    {
                        //如果是进入临时会议、点离线切换临时会议    则不记录
                        if (ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId != Builtin.SpotOnlineUserId)
                        {
                            SignInDeviceOperationLogManager.Default.SaveEnterEventLog(currentEventArgs.CurrentEvent, sessionId);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Turns a change of the active spot into device operation log entries. When online, it queues an
 * exit record for the old spot and an enter record for the new one under one shared session id.
 * Temporary spots, and changes that keep the same spot id, are not logged.
 */
using System;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;

namespace SignIn.Plugin.SignInDeviceManager
{
    [ExtendEventHandlerSourceKey("ActivedSpotChanged")]
    public class ActivedSpotChangedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            if (!ApplicationFramework.CurrentParameter.IsOnline)
            {
                //离线模式下不需要保存签到设备记录
                return;
            }

            var currentSpotArgs = args as CurrentSpotChangedEventArgs;
            if (currentSpotArgs == null)
            {
                return;
            }

            // One id for both records, so the exit and enter of a single switch can be matched.
            var sessionId = Guid.NewGuid().ToString();

            //保存离开日志
            if (currentSpotArgs.OldActivedSpot != null && !currentSpotArgs.OldActivedSpot.IsTemp)
            {
                //如果新会场为null或者旧会场的Id不等于新会场时才添加离开会场记录
                if(currentSpotArgs.NewActivedSpot == null || (!currentSpotArgs.NewActivedSpot.IsTemp && currentSpotArgs.NewActivedSpot.SpotId != currentSpotArgs.OldActivedSpot.SpotId))
                {
                    // Example: going from spot 5 to spot 7, neither temporary, queues an exit for
                    // 5 here and an enter for 7 below. Going from 5 to 5 queues neither.
                    SignInDeviceOperationLogManager.Default.SaveExitSpotLog(currentSpotArgs.OldActivedSpot,sessionId);
                }
            }
            //保存进入日志
            if (currentSpotArgs.NewActivedSpot != null && !currentSpotArgs.NewActivedSpot.IsTemp)
            {
                //如果旧会场为null、为临时会场或者旧会场的Id不等于新会场时才添加进入会场记录
                if (currentSpotArgs.OldActivedSpot == null || currentSpotArgs.OldActivedSpot.IsTemp || currentSpotArgs.OldActivedSpot.SpotId != currentSpotArgs.NewActivedSpot.SpotId)
                {
                    SignInDeviceOperationLogManager.Default.SaveEnterSpotLog(currentSpotArgs.NewActivedSpot, sessionId);
                }
            }
        }
    }
}

/*
 * Decides whether face features apply to the event given at construction. Having the face package
 * only requires Face in the event's enabled modules. Face sign-in also needs the event's face sign
 * switch to be on. A null event passes both checks.
 */
using System;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;

namespace SignIn.Framework.EventAuth
{
     /// <summary>
    /// 会议Face权限管理器
    /// </summary>
    public class EventFaceAuthorzier
    {
        private readonly CLEvent _currentEvent;

        public EventFaceAuthorzier(CLEvent e)
        {
            _currentEvent = e;
        }
        
        public bool IsEnabledFace()
        {
            // Example: with Face enabled but IsOpenFaceSign false, this returns false while
            // IsHaveFacePack returns true.
            return _currentEvent == null ||( _currentEvent.EnableModules.Contains(HYEnum.PackageChildsType.Face) && _currentEvent.IsOpenFaceSign );
        }

        public bool IsHaveFacePack()
        {
            return _currentEvent == null || _currentEvent.EnableModules.Contains(HYEnum.PackageChildsType.Face);
        }
    }
}

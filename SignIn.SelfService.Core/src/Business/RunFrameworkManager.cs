/*
 * Holds the running session's state in memory: current event, active spot, its sign-in count, the
 * current screen template and the cached spot and template lists. Other managers store values
 * through the Change methods and read the properties; nothing here is saved to disk. Clear resets
 * each of these except CacheAllEventTemplateList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Entites.Respones;

namespace SignIn.SelfService.Core.Business
{
    public class RunFrameworkManager
    {
        public static readonly RunFrameworkManager Default = new RunFrameworkManager();

        public ScreenViewTemplateInfo CurrentTemplateInfo { get; private set; }

        public CLEvent CurrentEvent { get; private set; }

        //当前活动的签到点
        public CLSpot ActivedSpot { get; private set; }

        //当前签到点已经签到数量
        public long CurrentSpotSignInJoinCount { get; private set; }

        public List<CLSpot> CacheEventSpotList { get; private set; }
        public List<ResEventTemplateDto> CacheEventTemplateDtoList { get; private set; }

        public event EventHandler JoinCountChanged;

        public void Clear()
        {
            CurrentTemplateInfo = null;
            CurrentEvent = null;
            ActivedSpot = null;
            CurrentSpotSignInJoinCount = 0;
            CacheEventSpotList = null;
            CacheEventTemplateDtoList = null;
        }

        /// <summary>
        /// Both lists must be loaded before a machine config can be saved, since the save looks up
        /// the chosen spot and template in them.
        /// </summary>
        public bool IsHaveSpotListAndTemplateDtoList
        {
            get { return CacheEventSpotList != null && CacheEventTemplateDtoList != null; } 
        }

        public void ChangeCacheEventSpotList(List<CLSpot> cacheEventSpotList)
        {
            CacheEventSpotList = cacheEventSpotList;
        }

        public void ChangeCacheEventTemplateDtoList(List<ResEventTemplateDto> cacheEventTemplateDtoList)
        {
            CacheEventTemplateDtoList = cacheEventTemplateDtoList;
        }

        public void ChangeSpot(CLSpot spot)
        {
            ActivedSpot = spot;
        }

        public void ChangeEvent(CLEvent changeEvent)
        {
            CurrentEvent = changeEvent;
        }

        /// <summary>
        /// Raised even when the count did not change, with null sender and null arguments, so
        /// handlers must read CurrentSpotSignInJoinCount instead.
        /// </summary>
        public void ChangeSignInJoinCount(long signCount)
        {
            CurrentSpotSignInJoinCount = signCount;
            if (JoinCountChanged != null)
            {
                JoinCountChanged(null, null);
            }
        }

        public void ChangeCurrentTemplateInfo(ScreenViewTemplateInfo currentTemplateInfo)
        {
            CurrentTemplateInfo = currentTemplateInfo;
        }

        public List<ScreenViewTemplateInfo> CacheAllEventTemplateList { get; private set; }

        /// <summary>
        /// Unlike ChangeCurrentTemplateInfo, this rejects a null template or one without a detail
        /// list, so GetScreenView and ChangeScreenView can use the result.
        /// </summary>
        public void ChangeValidCurrentTemplateInfo(ScreenViewTemplateInfo currentTemplateInfo)
        {
            if (currentTemplateInfo == null)
            {
                throw new ArgumentNullException("currentTemplateInfo");
            }
            if (currentTemplateInfo.TemplateDetailList == null)
            {
                throw new ArgumentNullException("currentTemplateInfo.TemplateDetailList");
            }
            ChangeCurrentTemplateInfo(currentTemplateInfo);
        }

        public void ChangeCacheAllEventTemplateList(List<ScreenViewTemplateInfo> cacheAllEventTemplateList)
        {
            CacheAllEventTemplateList = cacheAllEventTemplateList;
        }

        /// <summary>
        /// Returns the first view of the given type, or null; throws if no current template has
        /// been set.
        /// </summary>
        public ScreenView GetScreenView(TemplateType templateType)
        {
            return CurrentTemplateInfo.TemplateDetailList.FirstOrDefault(t => t.Template == templateType);
        }

        /// <summary>
        /// Replaces the view of the same Template type by removing it and adding the new one at the
        /// end, so list order changes; if no view of that type exists, Remove(null) fails and the
        /// new view is not added.
        /// </summary>
        public void ChangeScreenView(ScreenView newCurrentView)
        {
            ScreenView tempView = GetScreenView(newCurrentView.Template);
            if (CurrentTemplateInfo.TemplateDetailList.Remove(tempView))
            {
                CurrentTemplateInfo.TemplateDetailList.Add(newCurrentView);
            }
        }
    }
}

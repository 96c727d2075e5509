/*
 * Builds the spot group list for the current event: system date and address groups computed from
 * spots, then the custom groups from the group model plus an extra ungrouped group. Spots are
 * fetched once into _cachedSpots and reused until ClearCahce resets the flag, while both kinds of
 * group are rebuilt on every GetPagerDto call. Spot filtering reads DisplaySpotType and
 * IsRecycledSpot from the view, and custom groups are filtered by DisplaySpotType only, so
 * changing either and reloading re-filters the cached spots without a new spot query.
 */
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core.Interface;
using System;
using SignIn.Common;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Common.Enums;
using SignIn.Framework.Resource;

namespace SignIn.Presenters
{
    /// <summary>
    /// 签到点分组列表界面的Presenter
    /// </summary>
    public class SpotGroupListPresenter : AbstractSuppotPagingPresenter<CLSpotGroup>
    {
        //是否缓存了
        private bool _cached = false;


        /// <summary>
        /// Separate model for spot lookups; CurrentModel is the ISpotGroupModel given to the base
        /// class.
        /// </summary>
        protected ISpotModel SpotModel { get; private set; }

        /// <summary>
        /// _dateGroups and _addressGroups are declared as IList but created as List, which
        /// BuildSystemGroups relies on when it casts them to call AddRange.
        /// </summary>
        private readonly IList<CLSpotGroup> _dateGroups = new List<CLSpotGroup>();

        private readonly IList<CLSpotGroup> _addressGroups = new List<CLSpotGroup>();

        private readonly List<CLSpotGroup> _customeGroups = new List<CLSpotGroup>();

        private readonly List<CLSpot> _cachedSpots = new List<CLSpot>(); 

        public SpotGroupListPresenter(ISpotGroupListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>())
        {
            SpotModel = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
        }

        protected override PagerDto<CLSpotGroup> GetPagerDto(int pageIndex)
        {
            try
            {
                CacheSpotAndBuildSystemGroups();

                var groups = new List<CLSpotGroup>();

                groups.AddRange(_dateGroups);
                groups.AddRange(_addressGroups);
                var customGroups = GetFilteredCustomGroups();
                groups.AddRange(customGroups);


                // Every group goes into one PagerDto, with the group count passed as both of the
                // last two arguments whatever pageIndex is.
                return new PagerDto<CLSpotGroup>(groups, pageIndex, groups.Count, groups.Count);
            }
            finally
            {
                // Runs even when loading throws, so the progress display is closed either way.
                ShowProgress(100, "", true);
            }
        }

        private void CacheSpotAndBuildSystemGroups()
        {
            var eventId = ApplicationFramework.CurrentEvent.EventId;
            if (!_cached)
            {
                _cachedSpots.Clear();

                ShowProgress(0, SR.GetResource("正在查询签到点信息..."));
                _cachedSpots.AddRange(SpotModel.GetEventSpots(eventId));
                _cached = true;
            }

            ShowProgress(0, SR.GetResource("正在计算分组信息..."));
            // System groups are recomputed on each call from the cached spots, so after the first
            // load no spot query happens here; custom groups below are queried again every time.
            BuildSystemGroups(GetFilteredSpots());
            ShowProgress(0, SR.GetResource("正在查询自定义分组信息..."));
            _customeGroups.Clear();
            var customGroups = ((ISpotGroupModel)CurrentModel).GetSpotGroupList(eventId, null);
            _customeGroups.AddRange(customGroups);
        }

        private List<CLSpot> GetFilteredSpots()
        {
            var listView = (ISpotGroupListView)CurrentView;
            var spotType = listView.DisplaySpotType;
            var isRecycled = listView.IsRecycledSpot;

            return _cachedSpots.Where(t => t.SpotType == spotType && t.IsRecycled == isRecycled).ToList();
        }
        #region "生成系统自带分组"

        /// <summary>
        /// 构建系统的分组
        /// </summary>
        /// <param name="spots"></param>
        private void BuildSystemGroups(IList<CLSpot> spots)
        {
            _dateGroups.Clear();
            _addressGroups.Clear();

            // All filtered spots share one SpotType, so the first spot's type stands for the whole
            // list; with no spots both system group lists stay empty.
            if (spots.Any())
            {
                ((List<CLSpotGroup>)_dateGroups).AddRange(SpotExt.BuildSpotDateGroups(spots.ToList(), spots[0].SpotType));
                ((List<CLSpotGroup>)_addressGroups).AddRange(SpotExt.BuildSpotAddressGroups(spots.ToList(), spots[0].SpotType, true));
            }
        }
        #endregion

        /// <summary>
        /// 获取筛选后的自定义分组
        /// </summary>
        /// <returns></returns>
        private List<CLSpotGroup> GetFilteredCustomGroups()
        {
            var listView = (ISpotGroupListView) CurrentView;
            var spotType = listView.DisplaySpotType;
            var groups = _customeGroups.Where(t => t.SpotType == spotType).ToList();

            ShowProgress(0, SR.GetResource("正在计算未分组签到点数据..."));
            var tmpAllInGruop = new List<long>();
            foreach (var group in groups)
            {
                if (group.SpotIdList != null && group.SpotIdList.Any())
                {
                    tmpAllInGruop.AddRange(group.SpotIdList);
                }
            }

            // Filtered spots that appear in no custom group's SpotIdList are collected, e.g.
            // groups holding {1,2} and {2,3} over spots 1 to 5 leave {4,5}.
            var outGroupSpots = GetFilteredSpots().Where(t => !tmpAllInGruop.Contains(t.SpotId)).ToList();
            if (outGroupSpots.Any())
            {
                // The ungrouped group is only built when at least one spot is left over, and it is
                // appended after the real custom groups.
                var outGroup = new CLSpotGroup()
                {
                    GroupType = SpotGroupType.Custom,
                    Name = SR.GetResource("未分组"),
                    SpotIdList = outGroupSpots.Select(t => t.SpotId).ToList()
                };

                groups.Add(outGroup);
            }

            ShowProgress(100, "");
            return groups;
        }



        public void ClearCahce()
        {
            // Only resets the flag; the next GetPagerDto queries the spots again.
            _cached = false;
        }

        public List<CLSpot> GetAllSpots()
        {
            // Returns a new list over all cached spots, including recycled ones and every spot
            // type.
            return _cachedSpots.ToList();
        }

        /// <summary>
        /// 获取所有自定义分组
        /// </summary>
        /// <returns></returns>
        public List<CLSpotGroup> GetAllCustomeGroups()
        {
            // Uses the custom groups from the last load without querying again, and includes the
            // ungrouped group when one is built.
            return GetFilteredCustomGroups();
        }


        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="group"></param>
        public void DeleteSpotGroup(CLSpotGroup group)
        {
            var work = WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在执行删除操作..."));
                CurrentModel.Delete(group);
                ShowProgress(100, "");
            });

            // Once the delete work finishes, the view is asked to refresh its current page.
            work.Completed(() =>
            {
                ((ISpotGroupListView)CurrentView).RefreshCurrentPage();
            }).Run();
        }

        public bool DeleteAllLocal()
        {
            return ((ISpotGroupModel)CurrentModel).DeleteAllLocal(ApplicationFramework.CurrentEvent.EventId);
        }
    }
}

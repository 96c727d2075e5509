/*
 * Paged list of spot groups that raises SelectedSpotGroupChanged with its own event args, reports
 * the group type being queried, and lets callers set the spot type shown and whether recycled
 * spots are listed.
 */
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using System;

namespace SignIn.ViewInterfaces
{
    public interface ISpotGroupListView : IPagedListOperationView<CLSpotGroup>
    {
        event EventHandler<SelectedSpotGroupChangedEventArgs> SelectedSpotGroupChanged;

        /// <summary>
        /// 当前查询的类型
        /// </summary>
        SpotGroupType DisplayGroupType { get; }

        /// <summary>
        /// 显示类型
        /// </summary>
        HYEnum.ScanSpotType DisplaySpotType { get; set; }

        /// <summary>
        /// 回收站中的关卡
        /// </summary>
        bool IsRecycledSpot { get; set; }
    }
}

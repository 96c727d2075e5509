/*
 * Paged spot group list view that raises SelectedSpotGroupChanged and exposes a read-only
 * SpotGroupType, plus a read-write displayed spot type and IsRecycledSpot flag.
 */
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using System;

namespace SignIn.Presenters.ViewInterfaces
{
    public interface ISpotGroupListView : IPagedListOperationView<CLSpotGroup>
    {
        event EventHandler<SelectedSpotGroupChangedEventArgs> SelectedSpotGroupChanged;

        SpotGroupType DisplayGroupType { get; }

        HYEnum.ScanSpotType DisplaySpotType { get; set; }

        bool IsRecycledSpot { get; set; }
    }
}

/*
 * A paged list view over CLSpotGroup entities, hidden from the designer, whose members are all
 * virtual so subclasses can override them. It reports selection changes through a protected raiser
 * and fixes the displayed group type to General.
 */
namespace SignIn.Components.UserRegion.SpotGroup
{
    using System;
    using System.ComponentModel;
    using SignIn.Common.Enums;
    using SignIn.Entity;
    using SignIn.Framework;
    using SignIn.Framework.EventArgs;
    using SignIn.ViewInterfaces;

    [DesignTimeVisible(false)]
    public class TempUcSpotGroupView : UcSupportPagingBase<CLSpotGroup>, ISpotGroupListView
    {
        public event EventHandler<SelectedSpotGroupChangedEventArgs> SelectedSpotGroupChanged;

        protected virtual void OnSelectedSpotGroupChanged(SelectedSpotGroupChangedEventArgs args)
        {
            // With no subscribers, raising the event does nothing.
            if (this.SelectedSpotGroupChanged != null)
            {
                this.SelectedSpotGroupChanged(this, args);
            }
        }

        public virtual SpotGroupType DisplayGroupType
        {
            get
            {
                // Fixed value; a subclass overrides this to show another group type.
                return SpotGroupType.General;
            }
        }

        public virtual HYEnum.ScanSpotType DisplaySpotType { get; set; }

        public virtual bool IsRecycledSpot { get; set; }        
    }
}

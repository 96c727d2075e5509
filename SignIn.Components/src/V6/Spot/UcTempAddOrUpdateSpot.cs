/*
 * Spot add-or-update control that creates its presenter when loaded and exposes the spot type, the
 * current spot entity and an auto sign-in flag.
 */
using SignIn.Common.Enums;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace SignIn.Components.V6.Spot
{
    /// <summary>
    /// 设置点属性控件
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class UcTempAddOrUpdateSpot : UcAddOrUpdateBase<CLSpot>, IAddOrUpdateSpotView
    {
        protected AddOrUpdateSpotPresenter Presenter { get; set; }

        /// <summary>
        /// Only this class or its subclasses can set the spot type.
        /// </summary>
        public HYEnum.ScanSpotType SpotType
        {
            get; protected set;
        }

        protected override void OnLoad(EventArgs e)
        {
            // In design mode no presenter is created, so Presenter stays null; it is assigned
            // before base.OnLoad so it already exists when the base load step runs.
            if (!DesignMode)
                Presenter = new AddOrUpdateSpotPresenter((IAddOrUpdateView<CLSpot>)this);

            base.OnLoad(e);
        }

        public override CLSpot CurrentEntity { get; set; }


        protected IList<CLEventUserJoinField> GetFields()
        {
            return ApplicationFramework.CurrentEvent.GetCurrentFields(0, true);
        }

        public bool AutoSignIn { get; set; } = false;
    }
}

/*
 * Add-or-update spot view for CLSpot: holds the edited spot and an AutoSignIn flag, and reads the
 * current event's fields through GetCurrentFields(0L, true).
 */
using System.Collections.Generic;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.ViewInterfaces;


namespace SignIn.Components.UserRegion.SpotManage {
    public class UcTempAddOrUpdateSpot : UcAddOrUpdateBase<CLSpot>, IAddOrUpdateSpotView {
        public override CLSpot CurrentEntity { get; set; }

        protected IList<CLEventUserJoinField> GetFields() {
            return ApplicationFramework.CurrentEvent.GetCurrentFields(0L, true);
        }

        public bool AutoSignIn { get; set; }
    }
}

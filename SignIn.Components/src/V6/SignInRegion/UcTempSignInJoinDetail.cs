/*
 * A sign-in join detail control that keeps its edited join in an auto-property and reports the
 * framework's active spot as the sign-in spot. Its bind-card success message is an empty
 * overridable hook.
 */
using SignIn.ViewInterfaces;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using System.ComponentModel;
using System.Windows.Forms;

namespace SignIn.Components.V6.SignInRegion {
    [DesignTimeVisible(false)]
    public class UcTempSignInJoinDetail : UcAddOrUpdateBase<CLEventUserJoin>, ISignInEventJoinDetailView {
        public override CLEventUserJoin CurrentEntity {
            get;
            set;
        }

        public virtual CLSpot SignInSpot {
            get {
                return  Framework.ApplicationFramework.ActivedSpot;
            }
        }

        public virtual void ShowBindCardSuccessMessage(string msg) {

        }
    }
}

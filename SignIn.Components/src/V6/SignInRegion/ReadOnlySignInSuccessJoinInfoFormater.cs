/*
 * Subclasses the sign-in success join info formatter, passing spot and join unchanged to its base,
 * and answers its per-field edit check with true for every field.
 */
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion.SignInRegion;

namespace SignIn.Components.V6.SignInRegion
{
    public class ReadOnlySignInSuccessJoinInfoFormater : SignInSuccessJoinInfoFormater
    {
        public ReadOnlySignInSuccessJoinInfoFormater(CLSpot spot, CLEventUserJoin join)
            : base(spot, join)
        { }

        protected override bool IsNotAllowEdit(CLEventUserJoinField field)
        {
            // The field is ignored, so every field, even a null one, is reported as not editable.
            return true;
        }
    }
}

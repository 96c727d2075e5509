using SignIn.Entity;
using System;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// The 040 ISupportPrintView members of this result view: printing a join's badge at the check-in spot.
    /// </summary>
    public partial class UcSignInSuccessView
    {
        public bool ShowPreview { get; set; }

        public bool IsRecordPrintLog { get; set; }

        public CLSpot OwnerSpot { get { return _signInView.CurrentSpot; } }

        public event EventHandler PrintSuccessed;

        public void PrintToPrinter(CLEventUserJoin join)
        {
            PrintToPrinter(join == null ? "" : join.uuid);
            PrintSuccessed?.Invoke(this, EventArgs.Empty);
        }
    }
}

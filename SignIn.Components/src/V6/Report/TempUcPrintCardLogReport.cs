/*
 * Declares an empty control, hidden at design time, whose behavior comes entirely from its paging
 * base over PrintCardLog and the list-view interface it declares.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using Lang = SignIn.Framework.Resource.SR;

namespace SignIn.Components.V6.Report
{
    [DesignTimeVisible(false)]
    public class TempUcPrintCardLogReport : UcSupportPagingBase<PrintCardLog>, SignIn.ViewInterfaces.IPrintCardLogListView
    {

    }
}

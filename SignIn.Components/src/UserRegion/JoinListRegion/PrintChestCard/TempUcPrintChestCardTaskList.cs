/*
 * Declares a paging list control over CLPrintGroup items that serves as an IPrintTaskListView,
 * adding no behavior beyond its base class.
 */
using System.ComponentModel;

using SignIn.Entity;
using SignIn.Common;
using SignIn.Framework;

using SignIn.Presenters;
using SignIn.ViewInterfaces;
using SignIn.Components.BaseControls;
namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    /// <summary>
    /// Keeps this control out of the designer toolbox.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TempUcPrintChestCardTaskList :
        UcSupportPagingBase<CLPrintGroup>,
        IPrintTaskListView
    {
        public TempUcPrintChestCardTaskList()
            : base()
        { 
        }
    }
}

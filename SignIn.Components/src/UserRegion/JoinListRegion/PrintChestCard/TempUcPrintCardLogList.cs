/*
 * Declares a list control, kept out of the designer toolbox, that adds no members of its own and
 * takes all its behavior from the paging base typed to PrintCardLog.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using SignIn.Framework;

namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    /// <summary>
    /// 名单打印记录组件
    /// </summary>
    [DesignTimeVisible(false)]
    public class TempUcPrintCardLogList : UcSupportPagingBase<PrintCardLog>, IPrintCardLogListView
    {
        /// <summary>
        /// The constructor is empty, so all setup comes from the base constructor.
        /// </summary>
        public TempUcPrintCardLogList()
        {
           
        }
    }
}

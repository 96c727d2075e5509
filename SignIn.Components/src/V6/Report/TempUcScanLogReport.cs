/*
 * Base for the scan log report: a paged CLScanLog list that also holds the joins, the signed-in
 * join count and the spot groups a presenter sets.
 */
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.ViewInterfaces;
using System.Collections.Generic;

namespace SignIn.Components.V6.Report
{
    /// <summary>
    /// 签到记录报表界面的基类
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempUcScanLogReport : UcSupportPagingBase<CLScanLog>, IScanLogView
    {
        public IList<CLEventUserJoin> Joins { get; set; }

        public virtual long SignInJoinCount { get; set; }

        public IList<CLSpotGroup> SpotGroups { get; set; }
    }
}

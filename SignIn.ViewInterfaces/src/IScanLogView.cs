/*
 * Paged list of scan logs that also carries the scanned joins, a signed-in join count and the spot
 * groups for the current person, all settable.
 */
using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    public interface IScanLogView : IPagedListOperationView<CLScanLog>
    {
        /// <summary>
        /// 扫码记录（最后一个是当前扫码人的记录）
        /// </summary>
       IList<CLEventUserJoin> Joins { get; set; }

        /// <summary>
        /// 签到人数
        /// </summary>
        long SignInJoinCount { get; set; }

        /// <summary>
        /// 当前人员可进入的签到区域
        /// </summary>
        IList<CLSpotGroup> SpotGroups { get; set; }
    }
}

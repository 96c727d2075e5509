/*
 * A paged list control over CLScanLog records that also acts as an IScanLogView, storing settable
 * participant and group collections and a participant count without adding behaviour of its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework.Helper;
using SignIn.ViewInterfaces;
using SignIn.Presenters;

using SignIn.Components;
using SignIn.Components.BaseControls;
using System.ComponentModel;

namespace SignIn.Components.V6.SignInRegion
{
    /// <summary>
    /// DesignTimeVisible(false) keeps the control out of the designer toolbox, though code can
    /// still create it.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TempUcScanLogList : SignIn.Components.UserRegion.UcSupportPagingBase<CLScanLog>, IScanLogView
    {
        #region 属性集合
        /// <summary>
        /// 或设置一个参与者集合
        /// </summary>
        public IList<CLEventUserJoin> Joins
        {
            // Auto-implemented with no checks, so Joins stays null until a caller assigns it.
            get;
            set;
        }

        /// <summary>
        /// 获取当前显示的参与者的数量
        /// </summary>
        public virtual  long  SignInJoinCount { get; set; }

        /// <summary>
        /// 或设置一个小组集合
        /// </summary>
        public IList<CLSpotGroup> SpotGroups
        {
            // Like Joins, SpotGroups is null until set.
            get;
            set;
        }

        #endregion
    }
}

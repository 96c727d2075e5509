/*
 * A pageable user control for ImportJoinLog rows that implements IImportJoinLogListView and keeps
 * a list of selected logs, adding no other behaviour of its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SignIn.Components.UserRegion;
using SignIn.Entity.Import;
using SignIn.Presenters;
using SignIn.Skin;
using SignIn.ViewInterfaces;

namespace SignIn.Components.V6.Report
{
    public class TempUcImportLogReport : UcSupportPagingBase<ImportJoinLog>, IImportJoinLogListView
    {
        #region 属性
        /// <summary>
        /// Returns the same list instance each time, so changes made through this property alter
        /// the control's own selection.
        /// </summary>
        public virtual List<ImportJoinLog> SelectedLogs { get { return _selectedLogs; } }

        #region 私有变量
        private readonly List<ImportJoinLog> _selectedLogs = new List<ImportJoinLog>();
        #endregion
        #endregion



        #region 构造函数
        public TempUcImportLogReport()
        {
        }
        #endregion
    }
}

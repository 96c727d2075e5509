/*
 * A user control on the UcBase base that fills the import-log browse view contract with just one
 * settable ImportJoinLog entity.
 */
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System.Windows.Forms;

namespace SignIn.Components.V6.Report
{
    /// <summary>
    /// 导入记录统计报表
    /// </summary>
    public class TempUcImportLogDetailsReport : UserRegion.UcBase, IBrowserImportLogView
    {
        #region IBrowseView<ImportJoinLog> 成员

        /// <summary>
        /// Virtual, so subclasses may override it; it starts null until set.
        /// </summary>
        public virtual ImportJoinLog CurrentEntity { get; set; }
        #endregion

        /// <summary>
        /// Adds no setup of its own.
        /// </summary>
        public TempUcImportLogDetailsReport() { }
    }
}

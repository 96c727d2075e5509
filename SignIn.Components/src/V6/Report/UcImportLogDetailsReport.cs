// UcImportLogDetailsReport: the details of one import log that UcImportLogReport opens (missing in the first commit),
// in its plainest working form on BrowseImportLogPresenter: the log's counts and its imported rows, refresh, back.
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System;
using System.Windows.Forms;

namespace SignIn.Components.V6.Report
{
    /// <summary>
    /// Details view of one import log. BrowseImportLogPresenter is initialised with the log id,
    /// then the log's file name and row counts go to a summary label and its imported rows to a
    /// grid. Back disposes the view; Refresh reloads the logs and then shows the same log again.
    /// </summary>
    public class UcImportLogDetailsReport : TempUcImportLogDetailsReport
    {
        /// <summary>
        /// Columns are generated from ImportData; the grid is read-only and has no new-row line.
        /// </summary>
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Label _lblSummary = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };

        public UcImportLogDetailsReport(long logId)
        {
            Presenter = new BrowseImportLogPresenter(this);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var btnBack = new Button { Text = SR.GetResource("返回"), AutoSize = true };
            btnBack.Click += (s, e) => Dispose();
            var btnRefresh = new Button { Text = SR.GetResource("刷新"), AutoSize = true };
            btnRefresh.Click += (s, e) => Presenter.RefreshImportLogs();
            // After a refresh the log is looked up again by id and redisplayed.
            // HasRefreshImportLogs is set so the caller can tell the logs were reloaded.
            Presenter.RefreshImportLogsCompleted += (s, e) =>
            {
                HasRefreshImportLogs = true;
                Presenter.InitView(logId.ToString());
                ShowLog();
            };
            bar.Controls.Add(btnBack);
            bar.Controls.Add(btnRefresh);
            bar.Controls.Add(_lblSummary);
            // The grid is added before the Top-docked bar, so the bar is laid out first and the
            // grid fills the space below it.
            Controls.Add(_grid);
            Controls.Add(bar);
            Load += (s, e) =>
            {
                if (DesignMode) return;
                // The presenter receives the log id as a string.
                Presenter.InitView(logId.ToString());
                ShowLog();
            };
        }

        public BrowseImportLogPresenter Presenter { get; private set; }

        /// <summary>
        /// 是否刷新过导入记录（返回后列表据此刷新）
        /// </summary>
        public bool HasRefreshImportLogs { get; private set; }

        private void ShowLog()
        {
            var log = CurrentEntity;
            // Nothing is shown when the presenter found no log for the id.
            if (log == null) return;
            _lblSummary.Text = string.Format(SR.GetResource("{0}：共 {1} 行，可导入 {2} 行，成功 {3} 行"), log.SourceFileName, log.AllRowCount, log.CanImportRowCount, log.SuccessRowCount);
            _grid.DataSource = log.ImportData;
        }
    }
}

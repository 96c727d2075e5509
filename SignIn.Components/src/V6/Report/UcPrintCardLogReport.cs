// UcPrintCardLogReport: the badge print log report that UcReportManagement opens (missing in the first commit), in its
// plainest working form on PrintCardLogListPresenter: a paged grid of the current event's print logs, refresh, export.
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SignIn.Components.V6.Report
{
    /// <summary>
    /// Paged report of badge print logs for the current event. The constructor fixes the condition
    /// to that event's id and builds fixed grid columns and a toolbar. On load the presenter fills
    /// Entites, which DoBindEntites copies into the grid along with a page label.
    /// </summary>
    public class UcPrintCardLogReport : TempUcPrintCardLogReport
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false };
        private readonly Label _lblPage = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };

        public UcPrintCardLogReport()
        {
            // Set before the presenter is created, using the event that is current at construction
            // time.
            CurrentCondition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal);
            Presenter = new PrintCardLogListPresenter(this);
            // Each entry is property:header. For example, the JoinName entry binds JoinName and
            // uses the resource text for 姓名 as its header.
            foreach (var col in new[] { "SpotName:签到点", "JoinName:姓名", "JoinMobile:手机", "DesignTitle:胸卡模板", "PrintTime:打印时间", "PrintOperater:操作人", "PrintOperationType:打印方式" })
            {
                var parts = col.Split(':');
                // AutoGenerateColumns is false, so only these columns appear.
                _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = parts[0], HeaderText = SR.GetResource(parts[1]), AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells });
            }
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            // Button texts are resource keys that MakeButton passes to SR.GetResource.
            bar.Controls.Add(MakeButton("刷新", Presenter.RefreshPrintCardLogs));
            bar.Controls.Add(MakeButton("导出", Export));
            bar.Controls.Add(MakeButton("上一页", PageMoveToPrev));
            bar.Controls.Add(MakeButton("下一页", PageMoveToNext));
            bar.Controls.Add(_lblPage);
            Controls.Add(_grid);
            Controls.Add(bar);
            Load += (s, e) => { if (!DesignMode) Presenter.InitView(); };
        }

        public PrintCardLogListPresenter Presenter { get; private set; }

        private static Button MakeButton(string text, Action click)
        {
            var button = new Button { Text = SR.GetResource(text), AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }

        protected override void DoBindEntites(IList<PrintCardLog> entites)
        {
            // A new list is bound each time, and null becomes an empty grid.
            _grid.DataSource = entites == null ? new List<PrintCardLog>() : new List<PrintCardLog>(entites);
            // Shows the current page, the page count and the total, e.g. "2/3  (45)".
            _lblPage.Text = string.Format("{0}/{1}  ({2})", CurrentPageIndex, PageCount, Total);
            // The base call refreshes the page control.
            base.DoBindEntites(entites);
        }

        private void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "printlogs.xls" })
            {
                // Export runs only when the user confirms a file name.
                if (dialog.ShowDialog(this) == DialogResult.OK) Presenter.Export(dialog.FileName);
            }
        }
    }
}

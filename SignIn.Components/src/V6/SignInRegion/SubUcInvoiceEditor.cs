/*
 * Gives an invoice editor a company-name autocomplete. Typing in the title box starts a background
 * search, and its results fill a grid inside a popup panel. Picking a row starts a second
 * background worker that fetches that company's tax number and writes it into the tax-number box.
 * The boxes, grid and panel come from virtual properties that return null here, so a derived
 * control has to supply them. A company picked while a lookup is running waits in a single pending
 * slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Entity.Invoices;
using SignIn.Entity.Yongyou;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Skin;
using SignIn.Components.UserRegion;
using System.Drawing;

namespace SignIn.Components.V6.SignInRegion
{
    /// <summary>
    /// 适用于V6环境下的公司名称下拉菜单，根据公司名称模糊搜寻自动补全
    /// </summary>
    public class SubUcInvoiceEditor : UcBase
    {
        /// <summary>
        /// 用于搜索公司名的后台工作线程
        /// </summary>
        private readonly BackgroundWorker _searchEnterpriseWorker = new BackgroundWorker();

        /// <summary>
        /// 已经缓存的公司数据
        /// </summary>
        private readonly Dictionary<string, EnterpriseInfo> _cachedEnterprises = new Dictionary<string, EnterpriseInfo>();

        /// <summary>
        /// Handlers are attached on load after the base load runs; the title box and grid are wired
        /// only when an override supplies them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _searchEnterpriseWorker.DoWork += _searchEnterpriseWorker_DoWork;
            _searchEnterpriseWorker.RunWorkerCompleted += _searchEnterpriseWorker_RunWorkerCompleted;
            _getTicketWorker.DoWork += _getTicketWorker_DoWork;
            _getTicketWorker.RunWorkerCompleted += _getTicketWorker_RunWorkerCompleted;

            if (TbTitle != null)
            {
                TbTitle.TextChanged += TbTitle_TextChanged;
                TbTitle.KeyDown += TbTitle_KeyDown;
            }

            if (DgvEnterprises != null)
            {
                DgvEnterprises.CellDoubleClick += DgvEnterprises_CellDoubleClick;
                DgvEnterprises.KeyDown += DgvEnterprises_KeyDown;
                DgvEnterprises.CellMouseEnter += DgvEnterprises_CellMouseEnter;
                DgvEnterprises.CellMouseLeave += DgvEnterprises_CellMouseLeave;
            }
        }

        /// <summary>
        /// 获取或设置发票对象
        /// </summary>
        public virtual JoinInvoice Invoice { get; set; }

        /// <summary>
        /// 处理单元格鼠标进入事件，更改背景色
        /// </summary>
        private void DgvEnterprises_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1, so hovering a header changes no row colour.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DgvEnterprises.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(238, 238, 238);
            }
        }

        /// <summary>
        /// 处理单元格鼠标离开事件，恢复背景色
        /// </summary>
        private void DgvEnterprises_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                DgvEnterprises.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// 获取公司名称输入框
        /// </summary>
        protected virtual TextBox TbTitle
        {
            // The null default leaves this class without controls; derived editors override this
            // and the other control properties.
            get { return null; }
        }

        /// <summary>
        /// 获取纳税人识别号输入框
        /// </summary>
        protected virtual TextBox TbUncid
        {
            get { return null; }
        }

        /// <summary>
        /// 获取用于自动补全的公司名列表
        /// </summary>
        protected virtual DataGridView DgvEnterprises { get { return null; } }

        /// <summary>
        /// 获取自动补全下拉框容器
        /// </summary>
        protected virtual Panel PanelAutoComplate { get { return null; } }

        /// <summary>
        /// 处理公司名称输入内容改变事件
        /// </summary>
        protected void TbTitle_TextChanged(object sender, EventArgs e)
        {
            DoSearchEnterprises();
        }

        /// <summary>
        /// 处理开票单位改变事件
        /// </summary>
        private void DoSearchEnterprises()
        {
            // A search starts only when the trimmed text has at least two characters and no search
            // is running. For example, "a" is ignored, while " ab " searches for "ab". Keystrokes
            // made during a search are dropped rather than queued, so Enter can be used to search
            // again for the latest text.
            var txt = TbTitle.Text.Trim();
            if (!string.IsNullOrEmpty(txt) && txt.Length > 1 && !_searchEnterpriseWorker.IsBusy)
            {
                _searchEnterpriseWorker.RunWorkerAsync(txt);
            }
        }

        /// <summary>
        /// 开始搜寻公司名称列表
        /// </summary>
        private void _searchEnterpriseWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Concatenating with "" turns a null argument into an empty string. After a caught
            // exception the Result stays null, so the completed handler only hides the panel.
            var name = e.Argument + "";
            if (!string.IsNullOrEmpty(name.Trim()))
            {
                try
                {
                    e.Result = YongyouEnterpriseInfoProvider.DefaultProvider.Search(name);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// 搜寻公司名称列表完毕，展示下拉菜单
        /// </summary>
        private void _searchEnterpriseWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Every completion clears the grid and hides the panel; the panel is shown again only
            // when the result list has entries.
            var result = e.Result as List<EnterpriseInfo>;
            DgvEnterprises.Rows.Clear();
            PanelAutoComplate.Visible = false;
            if (result != null && result.Any())
            {
                foreach (var info in result)
                {
                    if (!string.IsNullOrEmpty(info.EntName))
                    {
                        // Entries are cached by name, so a later result with the same name
                        // replaces the earlier one.
                        _cachedEnterprises[info.EntName] = info;
                        var entName = info.EntName;
                        DgvEnterprises.Rows.Add(entName);
                        // The row's Tag keeps the full record, which the double-click and Enter
                        // handlers read back.
                        DgvEnterprises.Rows[DgvEnterprises.Rows.Count - 1].Tag = info;
                    }
                }

                // With more than five rows, the column is narrowed by the scroll-bar arrow width.
                // For example, a 300-pixel grid with six rows gets a column of 300 minus that
                // width.
                if (DgvEnterprises.Rows.Count > 5)
                {
                    DgvEnterprises.Columns[0].Width = DgvEnterprises.Width - SystemInformation.HorizontalScrollBarArrowWidth; //显示滚动条
                }
                else
                {
                    DgvEnterprises.Columns[0].Width = DgvEnterprises.Width; //不显示滚动条
                }
                DgvEnterprises.ClearSelection();
                PanelAutoComplate.Visible = true;
                // BringToFront keeps the popup drawn above sibling controls it overlaps.
                PanelAutoComplate.BringToFront();
            }
        }

        /// <summary>
        /// 隐藏自动补全下拉框
        /// </summary>
        public void HideAutoComplatePanel()
        {
            PanelAutoComplate.Visible = false;
        }

        /// <summary>
        /// 获取自动补全下拉框当前区域到屏幕的区域
        /// </summary>
        public Rectangle GetAutoComplatePanelRectangleToScreen()
        {
            // A hidden panel yields Rectangle.Empty, so callers can test for that instead of
            // checking visibility.
            if (PanelAutoComplate.Visible)
            {
                return PanelAutoComplate.RectangleToScreen(PanelAutoComplate.ClientRectangle);
            }
            return Rectangle.Empty;
        }

        private void TbTitle_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus into the grid, selects row 0 and makes its first visible cell
            // current, so the grid's Up and Enter handling see the first row as the current row.
            if (e.KeyCode == Keys.Down && PanelAutoComplate.Visible && DgvEnterprises.Rows.Count > 0)
            {
                DgvEnterprises.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                DgvEnterprises.Focus();
                DgvEnterprises.Rows[0].Selected = true;
                var firstColumn = DgvEnterprises.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (firstColumn != null)
                {
                    DgvEnterprises.CurrentCell = DgvEnterprises[firstColumn.Index, 0];
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter repeats the search for the current text, which helps when earlier
                // keystrokes were dropped during a running search.
                DoSearchEnterprises();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideAutoComplatePanel();
            }
        }

        private void DgvEnterprises_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a header has a RowIndex of -1, which is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The Tag cast gives null for rows without a record, and DoSearchEnterpriseTicket then
            // only hides the panel.
            var info = DgvEnterprises.Rows[e.RowIndex].Tag as EnterpriseInfo;
            DoSearchEnterpriseTicket(info);
        }

        private void DgvEnterprises_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are handled only when a real, non-new current row exists.
            if (DgvEnterprises.Visible && DgvEnterprises.CurrentRow != null && DgvEnterprises.CurrentRow.Index > -1 && !DgvEnterprises.CurrentRow.IsNewRow)
            {
                if (e.KeyCode == Keys.Return)
                {
                    var info = DgvEnterprises.CurrentRow.Tag as EnterpriseInfo;
                    PanelAutoComplate.Visible = false;
                    DoSearchEnterpriseTicket(info);
                    // Marking the key handled stops the grid's default Enter behaviour of moving
                    // to the next row.
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Up && DgvEnterprises.CurrentRow.Index == 0)
                {
                    // Up on the first row clears the selection and returns focus to the title box,
                    // so Down can enter the list again.
                    DgvEnterprises.ClearSelection();
                    TbTitle.Focus();
                }
            }
        }

        private void DoSearchEnterpriseTicket(EnterpriseInfo enterprise)
        {
            PanelAutoComplate.Visible = false;
            if (enterprise != null)
            {
                //更新单位名称
                TbTitle.TextChanged -= TbTitle_TextChanged;
                // TextChanged is detached around the assignment so that writing the chosen name
                // does not start a new search and reopen the panel. Removing a handler that is not
                // attached has no effect.
                TbTitle.TextChanged -= TbTitle_TextChanged;
                TbTitle.Text = enterprise.EntName;
                TbTitle.TextChanged += TbTitle_TextChanged;

                // If a number lookup is still running, the new selection is kept and looked up
                // once the running lookup completes; the earlier result is then discarded.
                if (!_getTicketWorker.IsBusy)
                {
                    _getTicketWorker.RunWorkerAsync(enterprise);
                }
                else
                {
                    // There is only one pending slot, so several picks during one lookup leave
                    // only the last one queued.
                    _pendingEnterprise = enterprise;
                }
            }
        }

        private readonly BackgroundWorker _getTicketWorker = new BackgroundWorker();

        private EnterpriseInfo _pendingEnterprise;

        private void _getTicketWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var info = e.Argument as EnterpriseInfo;
            if (info != null)
            {
                try
                {
                    // The lookup uses the selected record's Id. If it throws, the error is logged
                    // and Result stays null, so nothing is filled in.
                    e.Result = YongyouEnterpriseInfoProvider.DefaultProvider.GetEnterpriseTicketInfo(info.Id);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
            }
        }

        private void _getTicketWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The pending company is cleared before the restart so it is looked up only once. The
            // finished result is skipped because it belongs to an older choice.
            var pending = _pendingEnterprise;
            if (pending != null)
            {
                _pendingEnterprise = null;
                _getTicketWorker.RunWorkerAsync(pending);
                return;
            }
            var ticket = e.Result as EnterpriseTicketInfo;
            if (ticket != null)
            {
                FillTicketInfoToEditor(ticket);
            }
        }

        protected virtual void FillTicketInfoToEditor(EnterpriseTicketInfo ticketInfo)
        {
            // Nothing happens without a returned tax number or without a tax-number box supplied
            // by a derived class.
            if (ticketInfo != null && !string.IsNullOrEmpty(ticketInfo.Uncid) && TbUncid != null)
            {
                var currentUncid = TbUncid.Text.Trim();
                // The user is asked only when the box already holds a different value; an empty
                // box or an equal value is overwritten silently. Answering No keeps the existing
                // value.
                if (!string.IsNullOrEmpty(currentUncid) && ticketInfo.Uncid != currentUncid)
                {
                    //填充的纳税人识别号与之前已经存在的值不一致，提示用户是否更新数据
                    if (ShowQuestion(SR.GetResource("当前已经填写的纳税人识别号与查询到的纳税人识别号不符，是否将覆盖已经填写的数据？"), "提示", MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                }
                TbUncid.Text = ticketInfo.Uncid;
                // Focus moves to the tax-number box after it is filled.
                TbUncid.Focus();
            }
        }
    }
}

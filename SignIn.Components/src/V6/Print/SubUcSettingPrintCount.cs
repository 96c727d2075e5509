/*
 * Shows the current event's sign-in spots in a grid so the user can edit a per-spot print limit
 * and one event-wide limit, then saves the changes through SpotListPresenter. The constructor
 * builds the spot filter once, and OnLoad hands it to the base class as CurrentCondition.
 * DoBindEntites fills one row per spot and stores that CLSpot in the row's Tag, which the save
 * handler reads back to compare and update counts. The grid handlers allow only digits while
 * editing, open the editor whenever the selection moves, and draw a rounded box around each count
 * cell.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Components.V6.Print
{
    public partial class SubUcSettingPrintCount : SignIn.Components.SubUserRegion.TempSUcSpotList
    {
        private readonly SpotListPresenter _presenter;
        /// <summary>
        /// Built in the constructor and only assigned to CurrentCondition in OnLoad.
        /// </summary>
        private readonly FilterCondition _currentCondition;

        #region 构造方法

        /// <summary>打印设置界面</summary>
        public SubUcSettingPrintCount() : base()
        {
            InitializeComponent();
            _presenter = new SpotListPresenter(this);

            // Root condition on the current event id; the spot-type and not-recycled conditions
            // below are attached to it as sub-conditions.
            FilterCondition filterCondition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal, FilterLogicType.Or);

            //类型为扫描点
            filterCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotType", Common.Enums.HYEnum.ScanSpotType.SignIn.ToString()));
            //未删除
            filterCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("IsRecycled", false));

            _currentCondition = filterCondition;
        }
        #endregion 构造方法
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            PageSize = Builtin.DefaultMaxPageSize;
            CurrentCondition = _currentCondition;
        }

        protected override void DoBindEntites(IList<CLSpot> entites)
        {
            base.DoBindEntites(entites);

            // Clearing first keeps a rebind from appending duplicate rows.
            tableJoinList.Rows.Clear();

            // The event-wide limit is refreshed from the current event even when the spot list is
            // empty.
            ttbEventCount.Text = ApplicationFramework.CurrentEvent.JoinMaxSignInPrintCount.ToString();

            if (entites.Any())
            {
                // Rows follow SpotId order, whatever order the entities arrive in.
                var spots = entites.OrderBy(t => t.SpotId);
                foreach (var spot in spots)
                {
                    object[] rowData;
                    // Values follow the column order Space, SpotTitle, PrintCount; the first
                    // column is a blank spacer.
                    rowData = new object[]
                    {
                        "",
                        spot.Title,
                        spot.JoinMaxSignInPrintCount
                    };

                    tableJoinList.Rows.Add(rowData);
                    // The save handler relies on this Tag to map each row back to its spot.
                    tableJoinList.Rows[tableJoinList.Rows.Count - 1].Tag = spot;
                }
            }
            ttbEventCount.Focus();
        }

        private void btnSaveSpot_Click(object sender, System.EventArgs e)
        {
            // With no rows the click does nothing, so the event limit alone cannot be saved;
            // EndEdit below commits a cell still being edited so its value is read.
            if (tableJoinList.Rows.Count > 0)
            {
                //数据验证
                tableJoinList.EndEdit();
                long trueEventMaxCount;
                // Non-numeric text or a negative number is rejected, e.g. "abc" or "-1".
                if (!long.TryParse(ttbEventCount.Text, out trueEventMaxCount) || trueEventMaxCount < 0)
                {
                    ShowError(SR.GetResource("无效的会议最大可打印次数！"), "错误");
                    ttbEventCount.Focus();
                    return;   
                }

                //读取签到点集合
                long totalSpotCount = 0;
                List<CLSpot> spots = new List<CLSpot>();
                List<long> spotCounts = new List<long>();
                for (int i = 0; i < tableJoinList.Rows.Count; i++)
                {
                    CLSpot spot = (CLSpot)tableJoinList.Rows[i].Tag;
                    // An empty cell counts as 0.
                    long trueSpotData = long.Parse(tableJoinList.Rows[i].Cells[PrintCount.Index].Value == null
                                          ? "0" : tableJoinList.Rows[i].Cells[PrintCount.Index].Value.ToString());
                    // The total covers every row, changed or not.
                    totalSpotCount += trueSpotData;  //计算会议总数
                    // Only spots whose count differs are collected for saving; the bound entity is
                    // updated once validation passes.
                    if (trueSpotData != spot.JoinMaxSignInPrintCount)
                    {
                        //签到点打印次数发生变化
                        spotCounts.Add(trueSpotData);
                         spots.Add(spot);
                    }
                }

                // An event limit of 0 skips this check. Example: limit 10 with spot counts 4, 5
                // and 3 gives 12 > 10, so saving stops; no spot entity has been changed yet at
                // this point.
                if (trueEventMaxCount > 0 && trueEventMaxCount < totalSpotCount)
                {
                    ShowError(SR.GetResource("签到点设置的可打印次数总和大于会议设置的最大可打印次数！"), "错误");
                    return;  	
                }

                // Bound entities change only after both validations pass.
                for (int j = 0; j < spots.Count; j++)
                {
                    spots[j].JoinMaxSignInPrintCount = spotCounts[j];
                }

                // A changed event limit is passed with the changed spots; if only spots changed,
                // -1 goes in its place; if nothing changed, a warning is shown.
                if (ApplicationFramework.CurrentEvent.JoinMaxSignInPrintCount != trueEventMaxCount)
                {
                    //保存设置
                    _presenter.SaveMaxPrintCardCount(spots, trueEventMaxCount);
                }
                else if (spots.Any())
                {
                    _presenter.SaveMaxPrintCardCount(spots, -1);
                }
                else
                {
                    ShowWarning(SR.GetResource("没有数据被修改！"), "警告");
                }
            }
        }

        #region 自定义列

        /// <summary>
        /// Derives from DataGridViewTextBoxCell with an empty constructor, so it behaves as a plain
        /// text cell.
        /// </summary>
        public class TextBoxColumn : DataGridViewTextBoxCell
        {
            public TextBoxColumn()
            {
            }
        }

        #endregion

        #region DataGridView 未在底部内容不足时绘制表格内容问题解决、以及编辑状态下获取焦点问题解决，单选行验证调用等等

        private void tableJoinList_Paint(object sender, PaintEventArgs e)
        {
            //设置DataGridView的边框色
            UIHelper.DrawBorder(tableJoinList, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor);
        }
        private void tableJoinList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
                // The editing control can be reused, so removing the handler first keeps it
                // attached only once.
                tb.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
            }
            // Tints the cell while it is being edited.
            e.CellStyle.BackColor = System.Drawing.Color.DarkSeaGreen;

        }
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asc = e.KeyChar;
            // 48 to 57 are the ASCII codes of '0' to '9'; only these and Backspace get through, so
            // a minus sign or decimal point cannot be typed.
            if ((asc >= 48 && asc <= 57) || (e.KeyChar == KeyChars.Backspace))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        private void tableJoinList_SelectionChanged(object sender, System.EventArgs e)
        {
            // Passing true selects the cell's whole text when editing starts.
            tableJoinList.BeginEdit(true);
        }
        //添加自定义控件边框
        private void tableJoinList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Negative row indexes are skipped.
            if (e.RowIndex > -1)
            {
                // The box is drawn in the PrintCount cell of each row.
                var rect = tableJoinList.GetCellDisplayRectangle(PrintCount.Index, e.RowIndex, true);

                int rectCorner = 10;
                // The box is inset 2 px from the left and 3 px from the top, fixed at 60 px wide,
                // with height reduced by 6 for 3 px above and below; a 36 px row gives a 30 px
                // box.
                int startPointX = rect.X + 2;
                int startPointY = rect.Y + 3;
                int width = 60;
                int height = rect.Height - 6;

                System.Drawing.Drawing2D.GraphicsPath aPath = new System.Drawing.Drawing2D.GraphicsPath();

                // Four 10 by 10 quarter arcs, starting top-right and going clockwise, are joined
                // into the rounded outline.
                aPath.AddArc(startPointX + width - rectCorner, startPointY, rectCorner, rectCorner, 270, 90);
                aPath.AddArc(startPointX + width - rectCorner, startPointY + height - rectCorner, rectCorner, rectCorner, 0, 90);
                aPath.AddArc(startPointX, startPointY + height - rectCorner, rectCorner, rectCorner, 90, 90);
                aPath.AddArc(startPointX, startPointY, rectCorner, rectCorner, 180, 90);
                aPath.CloseFigure();
                e.Graphics.DrawPath(new System.Drawing.Pen(ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor), aPath);
            }
        }

        #endregion DataGridView 未在底部内容不足时绘制表格内容问题解决、以及编辑状态下获取焦点问题解决，单选行验证调用等等
    }
}

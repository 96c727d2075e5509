/*
 * Horizontal scroll bar that replaces a DataGridView's own horizontal bar. Assigning
 * TargetDataGridView turns the grid's horizontal bar off and hooks the grid's column-added,
 * column-width, column-removed and size events. Each of those events calls BindTargetDataGridView.
 * That method shows the bar only when the visible columns are wider than the grid, places it over
 * the grid's bottom edge, and sets its range from the summed column width. Every Scroll raised by
 * the base class copies Value into the grid's HorizontalScrollingOffset, so Value is measured in
 * pixels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    ///     DataGridView 的横滚动条
    /// </summary>
    public class DataGridViewHScrollBar : HScrollBarEx
    {
        private DataGridView _targetDataGridView;

        /// <summary>
        ///     Set Target DataGridView
        /// </summary>
        /// <value> The target data grid view. </value>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Target DataGridView")]
        public DataGridView TargetDataGridView
        {
            get { return _targetDataGridView; }
            set
            {
                _targetDataGridView = value;
                // The scroll handler is removed here and added again inside BindTargetDataGridView
                // only when the bar turns out to be visible.
                Scroll -= DataGridViewHScrollBar_Scroll;
                if (_targetDataGridView != null)
                {
                    // Both becomes Vertical, and Horizontal becomes None. Vertical and None stay
                    // as they are, so the grid never draws its own horizontal bar.
                    if (_targetDataGridView.ScrollBars == ScrollBars.Both)
                    {
                        _targetDataGridView.ScrollBars = ScrollBars.Vertical;
                    }
                    else if (_targetDataGridView.ScrollBars != ScrollBars.Vertical)
                    {
                        _targetDataGridView.ScrollBars = ScrollBars.None;
                    }

                    // Any change to the column set, a column width or the grid size re-runs the
                    // binding, so visibility, width and range follow the grid.
                    _targetDataGridView.ColumnAdded += _targetDataGridView_ColumnAdded;
                    _targetDataGridView.ColumnWidthChanged += _targetDataGridView_ColumnWidthChanged;
                    _targetDataGridView.ColumnRemoved += _targetDataGridView_ColumnRemoved;
                    _targetDataGridView.SizeChanged += _targetDataGridView_SizeChanged;

                    BindTargetDataGridView();
                    _targetDataGridView.Invalidate();
                }
                else
                {
                    // With no grid the bar is just shown and keeps whatever range it had.
                    this.Visible = true;
                }

                this.Invalidate();
            }
        }

        private void _targetDataGridView_SizeChanged(object sender, EventArgs e)
        {
            this.BindTargetDataGridView();
        }

        private void _targetDataGridView_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            this.BindTargetDataGridView();
        }

        /// <summary>
        /// 列宽改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _targetDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.BindTargetDataGridView();
        }

        /// <summary>
        /// 增加列事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _targetDataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            this.BindTargetDataGridView();
        }

        /// <summary>
        /// 滚动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridViewHScrollBar_Scroll(object sender, EventArgs e)
        {
            if (_targetDataGridView != null)
            {
                // Maximum is the summed column width, so Value is in the same pixel units the grid
                // uses for its offset.
                _targetDataGridView.HorizontalScrollingOffset = this.Value;
                this.Invalidate();
                // Lets queued window messages, including the grid's repaint, run while the drag is
                // still in progress.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 绑定横滚动条
        /// </summary>
        private void BindTargetDataGridView()
        {
            if (_targetDataGridView != null)
            {
                // The width helper never returns less than the grid width, so the strict
                // comparison shows the bar only when the columns really overflow.
                this.Visible = GetDataGridViewRealWidth(_targetDataGridView) > this._targetDataGridView.Width;
                if (this.Visible)
                {
                    Scroll -= DataGridViewHScrollBar_Scroll;
                    // Location uses the coordinates of the grid's parent, so the bar lines up with
                    // the grid's bottom strip only when both share that parent.
                    this.Location = new Point(_targetDataGridView.Left, _targetDataGridView.Bottom - this.Height);
                    this.Width = _targetDataGridView.DisplayRectangle.Width;
                    Scroll += DataGridViewHScrollBar_Scroll;
                    this.BorderSize = 0;
                    this.Minimum = 0;
                    this.Maximum = GetDataGridViewRealWidth(_targetDataGridView);
                    // Example: Width 400 and Maximum 1000 give LargeChange = 1000/400 + 400 = 2 +
                    // 400 = 402. The base class then maps the thumb travel onto values 0 to 598.
                    this.LargeChange = this.Maximum/this.Width + _targetDataGridView.Width;
                    this.SmallChange = 1;
                    // Example: a display width of 400 over 1000 pixels of columns on a 400-pixel
                    // bar gives 0.4 * 400 - 30 = 130 pixels with the default 15-pixel arrows.
                    this.ThumbSize = (int) ((float) (_targetDataGridView.DisplayRectangle.Width)/
                                            GetDataGridViewRealWidth(_targetDataGridView)*Width - ArrowSize.Width*2);
                }
            }
        }

        /// <summary>
        /// 获取DataGridView所有列宽之和
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        private int GetDataGridViewRealWidth(DataGridView view)
        {
            // With no grid the width is 0.
            if (view == null)
            {
                return 0;
            }


            if (view.Columns.Count > 0)
            {
                int realWidth = 0;
                // Only visible columns count, each with its left and right cell padding. For
                // example, widths 100 and 200 with 2 pixels of padding on each side sum to 308.
                foreach (DataGridViewColumn column in view.Columns)
                {
                    if (column.Visible)
                    {
                        realWidth += column.DefaultCellStyle.Padding.Left + column.Width +
                                     column.DefaultCellStyle.Padding.Right;
                    }
                }
                // The result is floored at the grid width. A grid with no columns, or with narrow
                // ones, reports its own width.
                if (realWidth > view.Width)
                {
                    return realWidth;
                }
                return view.Width;
            }
            return view.Width;
        }
    }
}

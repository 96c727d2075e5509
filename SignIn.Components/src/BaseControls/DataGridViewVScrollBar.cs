/*
 * A custom vertical scroll bar drives a DataGridView in place of the grid's own bar, treating its
 * Value as a pixel offset equal to a row index times RowTemplate.Height. Assigning
 * TargetDataGridView hides the grid's vertical bar, subscribes to the grid's size, row, wheel and
 * current-cell events, and calls BindTargetDataGridView. That method sizes and places the bar over
 * the grid's right edge, sets its range from the estimated content height and resets it to the
 * top. Dragging, wheel moves and rebinds all end in DataGridViewVScrollBar_Scroll, which divides
 * Value by the row height to set FirstDisplayedScrollingRowIndex.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// DataGridView的滚动条
    /// </summary>
    public class DataGridViewVScrollBar : VScrollBarEx
    {
        private DataGridView _targetDataGridView = null;
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Behavior")]
        [Description("Target DataGridView")]
        /// <summary>
        /// 目标DataGridView
        /// </summary>
        public DataGridView TargetDataGridView
        {
            get
            {
                return _targetDataGridView;
            }
            // Assigning a grid sets up the link; assigning null only makes the bar visible again
            // and touches no grid.
            set
            {
                _targetDataGridView = value;
                // The Scroll handler is added back only inside BindTargetDataGridView when the bar
                // is shown, so until then dragging the bar moves no grid.
                Scroll -= new EventHandler(DataGridViewVScrollBar_Scroll);
                if (_targetDataGridView != null)
                {
                    // Both becomes Horizontal and Vertical becomes None, so the grid keeps a
                    // horizontal bar if it had one but never draws its own vertical bar beside
                    // this one.
                    if (_targetDataGridView.ScrollBars == ScrollBars.Both)
                    {
                        _targetDataGridView.ScrollBars = ScrollBars.Horizontal;
                    }
                    else if (_targetDataGridView.ScrollBars != ScrollBars.Horizontal )
                    {
                        _targetDataGridView.ScrollBars = ScrollBars.None;
                    }

                    // Any change in size or row count rebinds, which recomputes the range and also
                    // scrolls the grid back to its first row.
                    _targetDataGridView.SizeChanged += new EventHandler(_targetDataGridView_SizeChanged);
                    _targetDataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(_targetDataGridView_RowsAdded);
                    _targetDataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(_targetDataGridView_RowsRemoved);
                    _targetDataGridView.MouseWheel += new MouseEventHandler(_targetDataGridView_MouseWheel);
                    _targetDataGridView.CurrentCellChanged += _targetDataGridView_CurrentCellChanged;
                    BindTargetDataGridView();
                    _targetDataGridView.Invalidate();
                }
                else
                {
                    Visible = true;
                }
                Invalidate();
            }
        }

        void _targetDataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            // The result is a pixel offset, not an index: first displayed row 5 with 22-pixel rows
            // gives 110, clamped into Minimum..Maximum so the Value assignment stays in range.
            int scrollingRowIndex = _targetDataGridView.FirstDisplayedScrollingRowIndex * _targetDataGridView.RowTemplate.Height;
            scrollingRowIndex = scrollingRowIndex < Minimum ? Minimum : scrollingRowIndex;
            Value = scrollingRowIndex > Maximum ? Maximum : scrollingRowIndex;
        }

        void _targetDataGridView_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Visible)
            {
                // Wheel down (negative Delta) advances one row height, capped at Maximum minus
                // LargeChange; wheel up goes back one row height, floored at Minimum.
                if (e.Delta < 0)
                {
                    int newValue = Value + _targetDataGridView.RowTemplate.Height;
                    int max = Maximum - LargeChange;
                    Value = newValue > max ? max : newValue;
                }
                else if (e.Delta > 0)
                {
                    int newValue = Value - _targetDataGridView.RowTemplate.Height;
                    Value = newValue > Minimum ? newValue : Minimum;
                }
                // The scroll handler is called directly so the grid follows the new Value.
                DataGridViewVScrollBar_Scroll(sender, e);
            }
        }

        void _targetDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            BindTargetDataGridView();
        }

        void _targetDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            BindTargetDataGridView();
        }
        void _targetDataGridView_SizeChanged(object sender, EventArgs e)
        {
            BindTargetDataGridView();
        }

        /// <summary>
        /// Does nothing when the grid's VerticalScrollingOffset already equals Value; otherwise
        /// converts Value to a row index and scrolls the grid there.
        /// </summary>
        void DataGridViewVScrollBar_Scroll(object sender, EventArgs e)
        {
            // Setting Value to Minimum (1) maps to row 0, so the grid returns to its first row.
            if (_targetDataGridView != null && _targetDataGridView.VerticalScrollingOffset != Value)
            {
                _targetDataGridView.FirstDisplayedScrollingRowIndex = GetFirstDisplayedScrollingRowIndex(Value);
                Invalidate();
                // Pumps pending window messages so the grid repaints before the handler returns.
                Application.DoEvents();
            }
        }

        private int GetFirstDisplayedScrollingRowIndex(int scrollingOffset)
        {
            // Offset 0 leaves the grid on its current first row; any other offset is divided by
            // the row height, e.g. 110 / 22 gives row 5.
            if (scrollingOffset == 0)
            {
                return _targetDataGridView.FirstDisplayedScrollingRowIndex;
            }
            return scrollingOffset / _targetDataGridView.RowTemplate.Height;
        }

        private void BindTargetDataGridView()
        {
            // Runs only once the grid has a positive height and display area, so calls while it is
            // collapsed or not yet laid out change nothing.
            if (_targetDataGridView != null && _targetDataGridView.Height > 0)
            {
                if (_targetDataGridView.DisplayRectangle.Height > 0)
                {
                    int realHeight = GetDataGridViewRealHeight(_targetDataGridView);
                    // The bar is shown only when the estimated content is taller than the grid;
                    // when it fits, the bar hides and the grid is left where it is.
                    Visible = realHeight > _targetDataGridView.Height;
                    if (Visible && _targetDataGridView.Height > 0)
                    {
                        if (_targetDataGridView.DisplayRectangle.Height > 0)
                        {
                            // Removing the handler before adding it keeps exactly one subscription
                            // however many times rebinding runs.
                            Scroll -= new EventHandler(DataGridViewVScrollBar_Scroll);
                            // The bar sits over the grid's right edge, starting below the column
                            // headers and as tall as the display area minus the headers.
                            Location = new Point(_targetDataGridView.Right - this.Width,
                                _targetDataGridView.Top + _targetDataGridView.ColumnHeadersHeight);
                            Height = _targetDataGridView.DisplayRectangle.Height- _targetDataGridView.ColumnHeadersHeight;
                            Scroll += new EventHandler(DataGridViewVScrollBar_Scroll);
                            BorderSize = 0;
                            Minimum = 1;
                            SmallChange = 1;
                            Maximum = realHeight;
                            // Dividing by realHeight and multiplying back cancel out, so
                            // LargeChange is the track length, Height minus both arrow heights,
                            // after float truncation to int.
                            LargeChange = (int)((float)(Height - ArrowSize.Height * 2) / realHeight * realHeight);
                            // Resetting to Minimum and calling the handler sends the grid back to
                            // its first row after every rebind.
                            Value = Minimum;
                            DataGridViewVScrollBar_Scroll(null, null);
                        }
                    }
                }
            }
        }

        private int GetDataGridViewRealHeight(DataGridView view)
        {
            if (view == null)
            {
                return 0;
            }
            // With no rows the content height equals the grid height, which BindTargetDataGridView
            // treats as fitting, so the bar hides.
            if (view.Rows.Count <= 0)
            {
                return view.Height;
            }
            // Content height is estimated from the template row height, not each row's own height:
            // 20 rows of 22 pixels give 440, and the result is never less than the grid's height.
            int height = view.RowTemplate.Height * view.Rows.Count;
            int realHeight = height > view.Height ? height : view.Height;
            if (!HasHScroll())
            {
                return realHeight;
            }
            // When HasHScroll reports true, one arrow height is taken off the estimate.
            return realHeight - ArrowSize.Height;
        }

        private bool HasHScroll()
        {
            // True whenever the count of fully displayed rows differs from the total row count,
            // that is, when not every row fits on screen.
            if (_targetDataGridView != null && _targetDataGridView.DisplayedRowCount(false) != _targetDataGridView.Rows.Count)
            {
                return true;
            }
            return false;
        }
    }
}

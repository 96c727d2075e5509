/*
 * Replaces a DataGridView column header cell with one that draws two stacked bands of text: the
 * column's header text in the first band and SecondTitle in the second. Paint lets the base class
 * draw the header without its content or focus. It then works out both band rectangles from the
 * cell's top-left corner and the two configured heights, stores them in FirstRowBounds and
 * SecondRowBounds, and calls the two overridable row painters in order. The copy constructor
 * carries over the common cell settings, and Clone uses it so that copies keep the two-row
 * settings.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    ///     自定义DataGridView 头部单元格， 将Header分为上下两行， 上面Title是正常的Title，可以对表格进行升序降序，
    ///     下面的Title不会对表格进行升序或降序， 但可以保存原值
    /// </summary>
    public class DataGridViewTwoDimensionHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Heights are in pixels: 36 for the upper band and 24 for the lower, 60 in total by
        /// default. Neither height is compared against the header height the grid actually gives
        /// the cell.
        /// </summary>
        private int _firstRowHeight = 36;
        private int _secondRowHeight = 24;

       
        public DataGridViewTwoDimensionHeaderCell()
        {
        }

       
        public DataGridViewTwoDimensionHeaderCell(DataGridViewColumnHeaderCell oldHeaderCell)
        {
            ContextMenuStrip = oldHeaderCell.ContextMenuStrip;
            ErrorText = oldHeaderCell.ErrorText;
            Tag = oldHeaderCell.Tag;
            ToolTipText = oldHeaderCell.ToolTipText;
            Value = oldHeaderCell.Value;
            ValueType = oldHeaderCell.ValueType;

            // Style is read only when HasStyle is set, because reading Style on a cell that has
            // none creates a new style object.
            if (oldHeaderCell.HasStyle)
            {
                Style = oldHeaderCell.Style;
            }

            // Only a two-row source has band heights and a second title. A plain header cell as
            // the source leaves the 36/24 defaults and a null SecondTitle.
            var v = oldHeaderCell as DataGridViewTwoDimensionHeaderCell;
            if (v != null)
            {
                FirstRowHeight = v.FirstRowHeight;
                SecondRowHeight = v.SecondRowHeight;
                SecondTitle = v.SecondTitle;

            }
        }

        public int FirstRowHeight
        {
            get { return _firstRowHeight; }
            set { _firstRowHeight = value; }
        }

        public int SecondRowHeight
        {
            get { return _secondRowHeight; }
            set { _secondRowHeight = value; }
        }

        public string SecondTitle { get; set; }

        public Rectangle FirstRowBounds { get; private set; }
        public Rectangle SecondRowBounds { get; private set; }

        /// <summary>
        /// Clone goes through the copy constructor, so copies made by the grid keep their band
        /// heights and second title.
        /// </summary>
        public override object Clone()
        {
            return new DataGridViewTwoDimensionHeaderCell(this);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Content background, content foreground and focus are masked out. The base class
            // therefore paints the header without its usual single-line content, and the two row
            // painters draw the text instead.
            var newPaintParts = DataGridViewPaintParts.All &
                                ~DataGridViewPaintParts.ContentBackground &
                                ~DataGridViewPaintParts.ContentForeground &
                                ~DataGridViewPaintParts.Focus;

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, newPaintParts);

            // The bands are recomputed on every paint and stay empty rectangles until the first
            // paint. For a cell at (100, 0) that is 80 wide, the defaults give a first band of
            // (100, 0, 80, 36) and a second of (100, 36, 80, 24).
            FirstRowBounds = new Rectangle(cellBounds.Location, new Size(cellBounds.Width, FirstRowHeight));
            SecondRowBounds = new Rectangle(cellBounds.X, cellBounds.Y + FirstRowHeight, cellBounds.Width,
                SecondRowHeight);

            PaintFristRow(graphics, FirstRowBounds, clipBounds, cellBounds, rowIndex,
                dataGridViewElementState,
                value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, newPaintParts);

            PaintSecondRow(graphics, SecondRowBounds, clipBounds, cellBounds, rowIndex,
                dataGridViewElementState,
                value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, newPaintParts);
        }


        protected virtual void PaintFristRow(Graphics graphics, Rectangle firstRowBounds, Rectangle clipBounds,
            Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Blank header text draws nothing. Text narrower than the band is centred
            // horizontally: for a band 80 wide and text 50 wide, x = X + 15. Wider text starts at
            // the band's left edge.
            if (!string.IsNullOrWhiteSpace(OwningColumn.HeaderText))
            {
                Size s = TextRenderer.MeasureText(OwningColumn.HeaderText, cellStyle.Font);

                int x = firstRowBounds.X + ((firstRowBounds.Width > s.Width)
                    ? ((firstRowBounds.Width - s.Width) / 2)
                    : 0);

                TextRenderer.DrawText(
                    graphics,
                    OwningColumn.HeaderText,
                    cellStyle.Font,
                    new Point(x, (firstRowBounds.Height - s.Height) / 2),
                    cellStyle.ForeColor);
            }
        }

        /// <summary>
        /// Draws the cell border first, then the second title. Unlike the first row, the title's y
        /// is offset by the band's own top, and it falls back to that top when the text is taller
        /// than the band.
        /// </summary>
        protected virtual void PaintSecondRow(Graphics graphics, Rectangle secondRowBounds, Rectangle clipBounds,
            Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {

            //根据边框属性绘制底层边框
            base.PaintBorder(graphics, cellBounds, FirstRowBounds, cellStyle, advancedBorderStyle);

            if (!string.IsNullOrWhiteSpace(SecondTitle))
            {
                Size s = TextRenderer.MeasureText(SecondTitle, cellStyle.Font);

                int x = secondRowBounds.X +
                        ((secondRowBounds.Width > s.Width) ? ((secondRowBounds.Width - s.Width) / 2) : 0);

                // This is the vertical counterpart of the x calculation. For a band 24 high and
                // text 15 high, y = Y + 4, because the integer division of 9 by 2 gives 4.
                int y = secondRowBounds.Location.Y + ((secondRowBounds.Height > s.Height)
                            ? ((secondRowBounds.Height - s.Height) / 2)
                            : 0);

                TextRenderer.DrawText(
                    graphics,
                    SecondTitle,
                    cellStyle.Font,
                    new Point(x, y),
                    cellStyle.ForeColor);
            }
        }
    }
}

// SubUcSupportMoveDesignCell: a badge template cell that SubUcSettingDesignPriority drags to order the templates
// (missing in the first commit), in its plainest working form: it paints its thumbnail, title and priority itself,
// so that a mouse press anywhere on it reaches the cell.
using SignIn.Framework.Resource;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.V6.Print
{
    public class SubUcSupportMoveDesignCell : UserControl
    {
        private string _title, _priority;
        private Image _thumb;
        private bool _showMaxPriorityInfo;

        public SubUcSupportMoveDesignCell()
        {
            Size = new Size(160, 150);
            DoubleBuffered = true;
            Cursor = Cursors.SizeAll;
        }

        public string Title { get { return _title; } set { _title = value; Invalidate(); } }

        public Image Thumb { get { return _thumb; } set { _thumb = value; Invalidate(); } }

        public ContentAlignment TextAlign { get; set; }

        /// <summary>
        /// 显示的优先级序号
        /// </summary>
        public string Priority { get { return _priority; } set { _priority = value; Invalidate(); } }

        /// <summary>
        /// 是否提示为最高优先级
        /// </summary>
        public bool ShowMaxPriorityInfo { get { return _showMaxPriorityInfo; } set { _showMaxPriorityInfo = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var thumbRect = new Rectangle(5, 20, Width - 10, Height - 45);
            if (_thumb != null) g.DrawImage(_thumb, thumbRect);
            g.DrawRectangle(Pens.LightGray, 0, 0, Width - 1, Height - 1);
            var priority = string.IsNullOrEmpty(_priority) ? "" : SR.GetResource("优先级：") + _priority + (_showMaxPriorityInfo ? SR.GetResource("（最高）") : "");
            g.DrawString(priority, Font, Brushes.OrangeRed, 5, 3);
            var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter };
            format.Alignment = TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.TopCenter || TextAlign == ContentAlignment.BottomCenter ? StringAlignment.Center : StringAlignment.Near;
            g.DrawString(_title ?? "", Font, Brushes.Black, new RectangleF(5, Height - 22, Width - 10, 20), format);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace ExpApp
{
    /// <summary>
    /// The stage panel of a screen: while not read-only its elements can be dragged with the left mouse button;
    /// BeginUpdate/EndUpdate hold the layout while many elements are placed.
    /// </summary>
    public class PanelEx : Panel
    {
        private Point _dragStart;
        private Control _dragged;

        public PanelEx()
        {
            DoubleBuffered = true;
        }

        public bool IsReadOnly { get; set; }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout(true);
            Invalidate(true);
        }

        /// <summary>
        /// Whether an element of this panel may be edited now (moved, changed by the context menu).
        /// </summary>
        public bool CheckCanEdit(Control control)
        {
            return control != null && !IsReadOnly;
        }

        public void AddControl(Control control)
        {
            control.MouseDown += Element_MouseDown;
            control.MouseMove += Element_MouseMove;
            control.MouseUp += (s, e) => _dragged = null;
            Controls.Add(control);
        }

        private void Element_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsReadOnly && e.Button == MouseButtons.Left)
            {
                _dragged = (Control)sender;
                _dragStart = e.Location;
            }
        }

        private void Element_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragged == sender && !IsReadOnly)
            {
                _dragged.Left += e.X - _dragStart.X;
                _dragged.Top += e.Y - _dragStart.Y;
            }
        }
    }
}

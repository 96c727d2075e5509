/*
 * Makes a hover-styled panel act as one member of a radio-like group. Clicking it clears Selected
 * on each sibling CanSelectedPanel that has the same GroupName, then selects this panel, which
 * raises OnSelected. While the panel is selected, the inherited hover and leave styling is
 * suppressed, so the selected look stays in place.
 */
using System.Windows.Forms;

namespace SignIn.Controls.BaseControls
{
    /// <summary>
    /// 能够选中的Panel
    /// </summary>
    public class CanSelectedPanel : MouseEnterStyleExPanel
    {
        private bool _selected;
        /// <summary>
        /// 被选中事件
        /// </summary>
        public System.EventHandler OnSelected;

        /// <summary>
        /// 选中
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // OnSelected fires on every assignment of true, including one made to a panel that
                // is already selected. Assigning false never raises it.
                if (_selected && this.OnSelected != null)
                {
                    this.OnSelected(this, new System.EventArgs());
                }
            }
        }
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            // With an empty GroupName or no parent, the click selects this panel without clearing
            // any other.
            if (!string.IsNullOrEmpty(this.GroupName) && this.Parent != null)
            {
                foreach (Control control in this.Parent.Controls)
                {
                    if (control is CanSelectedPanel)
                    {
                        CanSelectedPanel panel = control as CanSelectedPanel;
                        if (panel.GroupName == this.GroupName)
                        {
                            // This panel is also in Parent.Controls, so it is cleared here as well
                            // and then selected again below.
                            panel.Selected = false;
                        }
                    }
                }
            }
            this.Selected = true;
        }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string GroupName { get; set; }

        protected override void ShowMouseEnterStyle()
        {
            //如果选中，不需要悬浮状态
            if (!this.Selected)
                base.ShowMouseEnterStyle();
        }

        protected override void ShowMouseLeaveStyle()
        {
            //如果选中，不需要离开状态
            if (!this.Selected)
                base.ShowMouseLeaveStyle();
        }
    }
}

/*
 * Makes a panel switch between a default look and a selected look, much like a radio button when
 * panels share a group. The overridden appearance setters store each value as the default. The
 * Selected setter raises OnSelectStateChanged, and the handler wired in the constructor then
 * applies either the selected-state values or the stored defaults. Clicking selects the panel and
 * clears same-group peers under the same parent. Base hover handling is skipped while the panel is
 * selected.
 */
using SignIn.Framework.EventArgs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public class CanSelectedPanel : MouseEnterStyleExPanel
    {
        #region 默认Field
        private System.Drawing.Image _defaultBackgroundImage;
        private Color _defaultBackColor;
        private Font _defaultFont;
        private Color _defaultForeColor;
        private Color _defaultTitleForeColor;
        private Font _defaultTitleFont;
        private bool _selected;
        #endregion

        public CanSelectedPanel() : base()
        {
            // Subscribed here, so this handler runs before any handler that outside code
            // subscribes later.
            OnSelectStateChanged += CanSelectedPanel_OnSelectStateChanged;
        }

        private void CanSelectedPanel_OnSelectStateChanged(object sender, SelectStateChangedEventArgs e)
        {
            // Each selected-state value is applied only when it has been set; a null or
            // Color.Empty value leaves the current appearance unchanged.
            if (e.Selected)
            {
                if (SelectedStateBackgroundImage != null)
                {
                    // Writes through base so the override below does not record the selected look
                    // as the new default.
                    base.BackgroundImage = SelectedStateBackgroundImage;
                }
                if (SelectedStateBackColor != Color.Empty)
                {
                    base.BackColor = SelectedStateBackColor;
                }
                if (SelectedStateFont != null)
                {
                    base.Font = SelectedStateFont;
                }
                if (SelectedStateForeColor != Color.Empty)
                {
                    base.ForeColor = SelectedStateForeColor;
                }

                if (SelectedStateTitleFont != null)
                {
                    base.TitleFont = SelectedStateTitleFont;
                }
                if (SelectedStateTitleForeColor != Color.Empty)
                {
                    base.TitleForeColor = SelectedStateTitleForeColor;
                }
            }
            else
            {
                // Restores the values recorded by the overridden setters; a property never set
                // through them is assigned its field's unset value (null or Color.Empty).
                base.BackgroundImage = _defaultBackgroundImage;
                base.BackColor = _defaultBackColor;
                base.Font = _defaultFont;
                base.ForeColor = _defaultForeColor;
                base.TitleFont = _defaultTitleFont;
                base.TitleForeColor = _defaultTitleForeColor;
            }
        }


        #region Public Properties

        public Image SelectedStateBackgroundImage { get; set; }

        /// <summary>
        /// Every assignment, including one from the designer, becomes the default that deselection
        /// restores.
        /// </summary>
        public override Image BackgroundImage { get => base.BackgroundImage; set { base.BackgroundImage = value; _defaultBackgroundImage = value; } }

        public Color SelectedStateBackColor { get; set; }

        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; _defaultBackColor = value; } }

        public Font SelectedStateFont { get; set; }

        public override Font Font { get => base.Font; set { base.Font = value; _defaultFont = value; } }

        public Color SelectedStateForeColor { get; set; }

        public override Color ForeColor { get => base.ForeColor; set { base.ForeColor = value; _defaultForeColor = value; } }

        public Color SelectedStateTitleForeColor { get; set; }

        public override Color TitleForeColor { get => base.TitleForeColor; set { base.TitleForeColor = value; _defaultTitleForeColor = value; } }

        public Font SelectedStateTitleFont { get; set; }

        public override Font TitleFont { get => base.TitleFont; set { base.TitleFont = value; _defaultTitleFont = value; } }

        [DefaultValue(false)]
        public bool SupportAutoChangeSelectState { get; set; }

        /// <summary>
        /// Hidden from the designer and not serialized, so selection is a runtime-only state.
        /// </summary>
        [DefaultValue(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // The event is raised on every assignment, even when the value is unchanged, so
                // setting true twice applies the selected styles twice.
                _selected = value;
                if (OnSelectStateChanged != null)
                {
                    OnSelectStateChanged(this, new SelectStateChangedEventArgs(_selected));
                }
            }
        }

        public string GroupName { get; set; }
        #endregion

        #region Override EventHandles
        /// <summary>
        /// base.OnClick runs first, so Click handlers still see the state from before the click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Selected == false)
            {
                // With an empty or null GroupName no peers are cleared, and several panels can be
                // selected at once. Example: panels P1, P2 and P3 share group "A" in one parent
                // and P1 is selected; clicking P3 sets P1 and P2 to false, then P3 to true.
                if (!string.IsNullOrEmpty(this.GroupName))
                {
                    if (Parent != null)
                    {
                        // Only siblings in the same Parent.Controls are searched; a same-group
                        // panel under another parent stays selected.
                        foreach (Control item in Parent.Controls)
                        {
                            if (item != this && item is CanSelectedPanel)
                            {
                                CanSelectedPanel peerControl = item as CanSelectedPanel;
                                if (peerControl.GroupName == this.GroupName)
                                {
                                    peerControl.Selected = false;
                                }
                            }
                        }
                    }
                }
                Selected = true;
            }
            else
            {
                // A click on a selected panel deselects it only when SupportAutoChangeSelectState
                // is true; otherwise the panel stays selected.
                if (SupportAutoChangeSelectState)
                {
                    Selected = false;
                }
            }
        }

        /// <summary>
        /// Skipping base handling keeps the selected look from being replaced by hover styling.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (Selected)
            {
                return;
            }
            else
            {
                base.OnMouseEnter(e);
            }
        }

        /// <summary>
        /// Returning early skips base leave handling, so it cannot restore a non-selected look
        /// while the panel is selected.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (Selected)
            {
                return;
            }
            else
            {
                base.OnMouseLeave(e);
            }
        }
        #endregion

        #region Define event
        public event EventHandler<SelectStateChangedEventArgs> OnSelectStateChanged;
        #endregion

    }
}

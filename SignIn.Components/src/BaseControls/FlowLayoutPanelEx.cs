/*
 * A flow panel builds uniformly styled CanSelectedExButton items and appends them in order.
 * AddButton refuses to add anything while the panel is disabled, returning null instead of a
 * button, so callers must check the result. CreateDisplayButton takes font and text color from the
 * shared CurrentParameter.CurrentSkin, stores the caller's bound data in Tag, and picks a wide or
 * narrow size and background image pair from the text length.
 */
using SignIn.Components.Properties;
using static SignIn.Framework.ApplicationFramework;
using System.Windows.Forms;
using System.Drawing;

namespace SignIn.Components.BaseControls
{
    public class FlowLayoutPanelEx : FlowLayoutPanel
    {
        public CanSelectedExButton AddButton(string name, string text, string groupName = null, object boundData = null)
        {
            // A disabled panel returns null and adds nothing to Controls.
            if (!Enabled)
            {
                return null;
            }
            CanSelectedExButton button = CreateDisplayButton(name, text, groupName, boundData);
            Controls.Add(button);

            return button;
        }

        private CanSelectedExButton CreateDisplayButton(string name, string text, string groupName = null, object boundData = null)
        {
            CanSelectedExButton button = new CanSelectedExButton();
            button.BackColor = Color.White;
            button.BackgroundImageLayout = ImageLayout.Center;
            button.Cursor = Cursors.Hand;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = Color.Transparent;
            button.FlatAppearance.MouseOverBackColor = Color.Transparent;
            button.FlatStyle = FlatStyle.Flat;
            // Font and text color are read from the current skin at the moment the button is
            // created.
            button.Font = CurrentParameter.CurrentSkin.DefaultFont;
            button.ForeColor = CurrentParameter.CurrentSkin.DefaultForeColor;
            button.GroupName = groupName;
            button.Margin = new Padding(8, 12, 8, 0);
            button.MouseEnterFont = null;
            button.MouseEnterForeColor = Color.White;
            button.Name = name;
            // Selectable is false and the selected-state styles below are left empty, while
            // GroupName is still stored on the button.
            button.Selectable = false;
            button.SelectedStateBackColor = Color.Empty;
            button.SelectedStateBackgroundImage = null;
            button.SelectedStateFont = null;
            button.SelectedStateForeColor = Color.Empty;
            button.TabIndex = 0;
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            button.TextAlign = ContentAlignment.MiddleCenter;
            // Tag carries the caller's boundData so event handlers can get it back from the
            // button.
            button.Tag = boundData;
            // Text over six characters gets the 203-pixel-wide button and the wide image pair; six
            // or fewer, e.g. a four-character label, gets 92 pixels and the narrow pair.
            if (button.Text.Length > 6)
            {
                button.Size = new Size(203, 24);
                button.BackgroundImage = Resources.Import_MatchField_FieldButton8;
                button.MouseEnterBackgroundImage = Resources.Import_MatchField_FieldButton8_over;
            }
            else
            {
                button.Size = new Size(92, 24);
                button.BackgroundImage = Resources.Import_MatchField_FieldButton4;
                button.MouseEnterBackgroundImage = Resources.Import_MatchField_FieldButton4_over;
            }

            // AllowDrop lets the button receive drag-and-drop events.
            button.AllowDrop = true;
            return button;
        }
    }
}

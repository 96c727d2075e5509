/*
 * Captures a WinForms Panel's name, tag, size, position, background, font and foreground color
 * into a serializable element, and turns it back into a Panel. Compare matches elements on name,
 * size, position and background only. ConvertToControl builds the panel with an edit-state border
 * and an "editstate" tag entry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ExpApp
{
    [Serializable]
    public class GePanel : GraphElement.GeBase
    {
        /// <summary>
        /// Text is not read from the panel, so it stays null after construction.
        /// </summary>
        public GePanel(Panel onePanel)
        {
            this.Name = onePanel.Name;
            this.Tag = onePanel.Tag;
            this.Width = onePanel.Width;
            this.Height = onePanel.Height;
            this.Location = onePanel.Location;
            this.BgColor = onePanel.BackColor;
            this.FontStyle = onePanel.Font;
            this.FontColor = onePanel.ForeColor;
        }

        public override string Text
        {
            set;
            get;
        }

        public override System.Drawing.Font FontStyle
        {
            set;
            get;
        }

        public override System.Drawing.Color FontColor
        {
            set;
            get;
        }

        /// <summary>
        /// Returns false for null or a non-GePanel. Font, font color, text and tag are captured but
        /// ignored here, so two panels that differ only in those count as equal.
        /// </summary>
        public override bool Compare(GraphElement.GeBase oneGe)
        {
            GePanel oneGePanel = oneGe as GePanel;
            if (oneGePanel != null)
            {
                if (this.Name == oneGePanel.Name &&
                    this.Width == oneGePanel.Width &&
                    this.Height == oneGePanel.Height &&
                    this.Location.X == oneGePanel.Location.X &&
                    this.Location.Y == oneGePanel.Location.Y &&
                    this.BgColor == oneGePanel.BgColor)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Font and ForeColor are not applied to the new Panel, so it takes the default font and
        /// color, or its parent's once it is added to one.
        /// </summary>
        public override Control ConvertToControl(bool IsEditState)
        {
            Control  oneControl = new Panel()
            {
                Name = this.Name,
                Tag = this.Tag,
                Width = this.Width,
                Height = this.Height,
                Location = this.Location,
                BackColor = this.BgColor,
                BorderStyle = IsEditState ? BorderStyle.FixedSingle : BorderStyle.None,
            };
            // Uses the same tag handling as the label: "editstate" is written as "True" or "False"
            // into a Hashtable tag, and any other tag is replaced by a fresh table.
            Hashtable oneHashtable = oneControl.Tag as Hashtable;
            if (oneHashtable != null)
            {
                if (!oneHashtable.ContainsKey("editstate"))
                {
                    oneHashtable.Add("editstate", IsEditState.ToString());
                }
                else
                {
                    oneHashtable["editstate"] = IsEditState.ToString();
                }
            }
            else
            {
                Hashtable imgHastable = new Hashtable();
                imgHastable.Add("editstate", IsEditState.ToString());
                oneControl.Tag = imgHastable;
            }
            return oneControl;
        }
    }
}

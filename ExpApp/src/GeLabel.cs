/*
 * Captures a WinForms Label's name, text, tag, alignment, font, colors, size and position into a
 * serializable element, and rebuilds a Label from it. Compare decides whether two elements match
 * field by field. ConvertToControl produces the control, draws a single border when the caller
 * asks for edit state, and records an "editstate" entry in the control's Hashtable tag.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ExpApp
{
    [Serializable]
    public class GeLabel : GraphElement.GeBase
    {
        /// <summary>
        /// Reads from the label only; the label is left unchanged and is not kept by the element.
        /// </summary>
        public GeLabel(Label oneLabel)
        {
            this.Name = oneLabel.Name;
            this.Text = oneLabel.Text;
            this.Tag = oneLabel.Tag;
            this.ContentAlign = oneLabel.TextAlign;
            this.FontStyle = oneLabel.Font;
            this.FontColor = oneLabel.ForeColor;
            this.Width = oneLabel.Width;
            this.Height = oneLabel.Height;
            this.Location = oneLabel.Location;
            this.BgColor = oneLabel.BackColor;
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

        public ContentAlignment ContentAlign
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for null or for any element that is not a GeLabel. Fonts are compared
        /// through their ToString text, so two separate Font instances describing the same font
        /// count as equal. Tag is not compared.
        /// </summary>
        public override bool Compare(GraphElement.GeBase oneGe)
        {
            GeLabel oneGeLabel = oneGe as GeLabel;
            if (oneGeLabel != null)
            {
                if (this.Name == oneGeLabel.Name &&
                    this.Text == oneGeLabel.Text &&
                    this.ContentAlign == oneGeLabel.ContentAlign &&
                    this.FontStyle.ToString() == oneGeLabel.FontStyle.ToString() &&
                    this.FontColor == oneGeLabel.FontColor &&
                    this.Width == oneGeLabel.Width &&
                    this.Height == oneGeLabel.Height &&
                    this.Location.X == oneGeLabel.Location.X &&
                    this.Location.Y == oneGeLabel.Location.Y &&
                    this.BgColor == oneGeLabel.BgColor)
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
        /// IsEditState chooses the border: FixedSingle while editing, None otherwise.
        /// </summary>
        public override Control ConvertToControl(bool IsEditState)
        {
            Control oneControl = new Label()
            {
                Name = this.Name,
                Text = this.Text,
                Tag = this.Tag,
                TextAlign = this.ContentAlign,
                Font = this.FontStyle,
                ForeColor = this.FontColor,
                Width = this.Width,
                Height = this.Height,
                Location = this.Location,
                BorderStyle = IsEditState ? BorderStyle.FixedSingle : BorderStyle.None,
                BackColor = this.BgColor
            };
            // The "editstate" entry is stored as bool.ToString text, so true becomes "True" and
            // false becomes "False". An existing Hashtable tag gets the key added or overwritten.
            // A null or non-Hashtable tag is replaced by a new table holding only that key.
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

/*
 * Captures a WinForms PictureBox's name, tag, size, position, size mode, background, font and
 * foreground color into a serializable element, and rebuilds a PictureBox from it. No image is
 * captured; the rebuilt control always shows the DefaultTx resource image. Compare checks name,
 * geometry, size mode and background. ConvertToControl adds the edit-state border and the
 * "editstate" tag entry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;


namespace ExpApp
{
    [Serializable]
    public class GePic : GraphElement.GeBase
    {
        /// <summary>
        /// The picture's Image is not read, and Text is never set, so it stays null.
        /// </summary>
        public GePic(PictureBox onePic)
        {
            this.Name = onePic.Name;
            this.Tag = onePic.Tag;
            this.Width = onePic.Width;
            this.Height = onePic.Height;
            this.Location = onePic.Location;
            this.SizeMode = onePic.SizeMode;
            this.BgColor = onePic.BackColor;
            this.FontStyle = onePic.Font;
            this.FontColor = onePic.ForeColor;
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

        public PictureBoxSizeMode SizeMode
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for null or a non-GePic. Tag, text and the font fields take no part, and
        /// neither does any image, since none is stored.
        /// </summary>
        public override bool Compare(GraphElement.GeBase oneGe)
        {
            GePic oneGePanel = oneGe as GePic;
            if (oneGePanel != null)
            {
                if (this.Name == oneGePanel.Name &&
                    this.Width == oneGePanel.Width &&
                    this.Height == oneGePanel.Height &&
                    this.Location.X == oneGePanel.Location.X &&
                    this.Location.Y == oneGePanel.Location.Y &&
                    this.SizeMode == oneGePanel.SizeMode &&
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

        public override Control ConvertToControl(bool IsEditState)
        {
            // Image is set from the DefaultTx resource every time, whatever the source PictureBox
            // showed; SizeMode decides how that image fits the Width by Height box.
            Control oneControl = new PictureBox()
            {
                Name = this.Name,
                Tag = this.Tag,
                Width = this.Width,
                Height = this.Height,
                Location = this.Location,
                SizeMode = this.SizeMode,
                BackColor = this.BgColor,
                BorderStyle = IsEditState ? BorderStyle.FixedSingle : BorderStyle.None,
                Image = Properties.Resources.DefaultTx,
            };
            // A Hashtable tag gets "editstate" set to "True" or "False"; a null or non-Hashtable
            // tag is swapped for a new table holding that one key.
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

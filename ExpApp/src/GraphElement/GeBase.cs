using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ExpApp.GraphElement
{
    /// <summary>
    /// A screen element saved in a style (binary-serialized list): a snapshot of a control's name, text, tag,
    /// size, place and colours, turned back into a control by ConvertToControl.
    /// </summary>
    [Serializable]
    public abstract class GeBase
    {
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public Point Location { get; set; }
        public Color BgColor { get; set; }
        public virtual Font FontStyle { get; set; }
        public virtual Color FontColor { get; set; }

        public abstract bool Compare(GeBase oneGe);

        public abstract Control ConvertToControl(bool IsEditState);

        /// <summary>
        /// The element for a control of the screen; null for a kind of control a style does not keep.
        /// </summary>
        public static GeBase ConvertToGe(Control control)
        {
            if (control is Button) return new GeButton((Button)control);
            if (control is Label) return new GeLabel((Label)control);
            if (control is PictureBox) return new GePic((PictureBox)control);
            if (control is Panel) return new GePanel((Panel)control);
            return null;
        }

        /// <summary>
        /// Sets the "editstate" entry of a Hashtable tag (a new table when the tag is none).
        /// </summary>
        protected static void SetEditState(Control control, bool isEditState)
        {
            var table = control.Tag as Hashtable ?? new Hashtable();
            table["editstate"] = isEditState.ToString();
            control.Tag = table;
        }
    }

    /// <summary>
    /// A button of the screen (sign-in, keyboard, scan, print).
    /// </summary>
    [Serializable]
    public class GeButton : GeBase
    {
        public GeButton(Button button)
        {
            Name = button.Name;
            Text = button.Text;
            Tag = button.Tag;
            FontStyle = button.Font;
            FontColor = button.ForeColor;
            Width = button.Width;
            Height = button.Height;
            Location = button.Location;
            BgColor = button.BackColor;
        }

        public override bool Compare(GeBase oneGe)
        {
            var other = oneGe as GeButton;
            return other != null && Name == other.Name && Text == other.Text &&
                   FontStyle.ToString() == other.FontStyle.ToString() && FontColor == other.FontColor &&
                   Width == other.Width && Height == other.Height && Location == other.Location && BgColor == other.BgColor;
        }

        public override Control ConvertToControl(bool IsEditState)
        {
            var button = new Button { Name = Name, Tag = Tag, FlatStyle = FlatStyle.Flat };
            button.FlatAppearance.BorderSize = IsEditState ? 1 : 0;
            InitSystemButton(button, this);
            SetEditState(button, IsEditState);
            return button;
        }

        /// <summary>
        /// Gives a button of the form the text, font, colours, size and place saved in the style.
        /// </summary>
        public static void InitSystemButton(Button button, GeButton ge)
        {
            button.Text = ge.Text;
            button.Font = ge.FontStyle;
            button.ForeColor = ge.FontColor;
            button.BackColor = ge.BgColor;
            button.Size = new Size(ge.Width, ge.Height);
            button.Location = ge.Location;
        }
    }

    /// <summary>
    /// Orders elements by name, so that two saved styles can be compared item by item.
    /// </summary>
    public class GeBaseComparer : IComparer<GeBase>
    {
        public int Compare(GeBase x, GeBase y)
        {
            return string.CompareOrdinal(x == null ? null : x.Name, y == null ? null : y.Name);
        }
    }
}

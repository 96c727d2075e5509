/*
 * Modal dialog for editing a text and one of nine alignments. The constructor stores the inputs in
 * Content and Alignment, and OnLoad copies them into the text box and radio buttons. The OK button
 * copies the controls back into the properties. The caller reads Content and Alignment after
 * ShowDialog returns; after Cancel they still hold the values that were passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    public partial class FrmContentStyle : Form
    {
        public FrmContentStyle(string srcText, ContentAlignment srcAlignment)
        {
            InitializeComponent();
            Content = srcText;
            Alignment = srcAlignment;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The controls are filled here rather than in the constructor, so they get their
            // values when the form first loads.
            tbContent.Text = Content;
            SetTextAlign(Alignment);
        }

        public ContentAlignment Alignment { get; private set; }

        public string Content { get; private set; }

        /// <summary>
        /// Any value outside the nine plain alignments, for example a flag combination like
        /// TopLeft|BottomRight, matches no case and leaves every radio button unchecked.
        /// </summary>
        void SetTextAlign(ContentAlignment align = ContentAlignment.TopLeft)
        {
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    rdbTopLeft.Checked = true;
                    break;
                case ContentAlignment.TopCenter:
                    rdbTopCenter.Checked = true;
                    break;
                case ContentAlignment.TopRight:
                    rdbTopRight.Checked = true;
                    break;
                case ContentAlignment.MiddleLeft:
                    rdbMiddleLeft.Checked = true;
                    break;
                case ContentAlignment.MiddleCenter:
                    rdbMiddleCenter.Checked = true;
                    break;
                case ContentAlignment.MiddleRight:
                    rdbMiddleRight.Checked = true;
                    break;
                case ContentAlignment.BottomLeft:
                    rdbBottomLeft.Checked = true;
                    break;
                case ContentAlignment.BottomCenter:
                    rdbBottomCenter.Checked = true;
                    break;
                case ContentAlignment.BottomRight:
                    rdbBottomRight.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// All nine radio buttons sit in panelMain, so at most one can be checked at a time. The
        /// checks run in a fixed order, and the first checked button decides the result.
        /// </summary>
        ContentAlignment GetTextAlign()
        {
            if (rdbTopLeft.Checked)
            {
                return ContentAlignment.TopLeft;
            }
            if (rdbTopCenter.Checked)
            {
                return ContentAlignment.TopCenter;
            }
            if (rdbTopRight.Checked)
            {
                return ContentAlignment.TopRight;
            }
            if (rdbMiddleLeft.Checked)
            {
                return ContentAlignment.MiddleLeft;
            }
            if (rdbMiddleCenter.Checked)
            {
                return ContentAlignment.MiddleCenter;
            }
            if (rdbMiddleRight.Checked)
            {
                return ContentAlignment.MiddleRight;
            }
            if (rdbBottomLeft.Checked)
            {
                return ContentAlignment.BottomLeft;
            }
            if (rdbBottomCenter.Checked)
            {
                return ContentAlignment.BottomCenter;
            }
            if (rdbBottomRight.Checked)
            {
                return ContentAlignment.BottomRight;
            }
            // Reached when nothing is checked, for example after SetTextAlign was given a combined
            // value. OK then saves TopLeft.
            return ContentAlignment.TopLeft;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Alignment and Content change only here, so closing by Cancel or Esc keeps the
            // original values.
            Alignment = GetTextAlign();
            Content = tbContent.Text;
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer already gives btnCancel DialogResult.Cancel; this handler sets the same
            // result.
            DialogResult = DialogResult.Cancel;
        }
    }
}

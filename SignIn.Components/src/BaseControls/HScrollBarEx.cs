/*
 * Horizontal scroll bar built on ScrollBarEx and offered in the designer toolbox, whose default
 * size is 80 pixels wide and as tall as the base class's DefaultArrawSize.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace SignIn.Components.BaseControls
{
	[ToolboxBitmap(typeof(HScrollBar), "SkinForm/ToolBoxIcon/HScrollBarEx.bmp"), ToolboxItem(true)]
	public class HScrollBarEx : ScrollBarEx
	{
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				int style = createParams.Style;
				createParams.Style = style;
				return createParams;
			}
		}
		protected override Size DefaultSize
		{
			get
			{
				// The width of 80 is used only until a size is set.
				return new Size(80, ScrollBarEx.DefaultArrawSize.Height);
			}
		}
	}
}

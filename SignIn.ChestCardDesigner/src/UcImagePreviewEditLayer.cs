/*
 * Draws a small semi-transparent black strip with two icon buttons: one toggles whether an image
 * is hidden, the other asks for deletion. An application-wide message filter compares the screen
 * mouse position with each button's screen rectangle and repaints only when hover changes;
 * painting then picks a green or gray icon from that state. A click in the toggle flips HideImage,
 * which repaints and raises ViewImageStateChanged, and a click in the delete button raises
 * Deleting. Button rectangles follow every size change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Framework.Resource;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Components.BaseControls;

namespace SignIn.ChestCardDesigner
{
	public class UcImagePreviewEditLayer : UcTransparentControl, IMessageFilter
	{
		#region 字段

		/// <summary>
		/// Backing value for HideImage; it also decides whether the hide icon or the show icon is
		/// drawn.
		/// </summary>
		private bool _hideImage;
		private Rectangle _deleteButtonRectangle;
		private Rectangle _hideButtonRectangle;
		private bool _mouseOverDeleteRectangle;
		private bool _mouseOverHideRectangle;

		#endregion

		#region 事件

		public event EventHandler Deleting;

		public event EventHandler ViewImageStateChanged;

		#endregion

		#region 构造方法

		public UcImagePreviewEditLayer()
		{
			BackColor = Color.Black;
			Alpha = 204;
			Size = new Size(170, 25);
			InitRectangleSize();
			if (!DesignMode) { Application.AddMessageFilter(this); }
		}

		#endregion

		#region 属性

		/// <summary>
		/// 获取或设置控件的文本。
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// 获取设置是否隐藏图片。
		/// </summary>
		[DisplayName("是否隐藏图片")]
		public bool HideImage
		{
			get { return _hideImage; }
			set
			{
				if (_hideImage != value)
				{
					_hideImage = value;
					Invalidate();
					OnViewImageStateChanged(new System.EventArgs());
				}
			}
		}

		#endregion

		#region 方法

		private void InitRectangleSize()
		{
			// The two buttons take 35 px of width (21 + 14) and the rest is split into three equal
			// gaps. At the default 170 x 25 size this gives width 45 and height 4, so the toggle
			// sits at (45, 4, 21, 16) and delete at (111, 4, 14, 16), both vertically centered.
			var width = (Size.Width - 35) / 3;
			var height = (Size.Height - 16) / 2;
			_hideButtonRectangle = new Rectangle(width, height, 21, 16);
			_deleteButtonRectangle = new Rectangle(width * 2 + 21, height, 14, 16);
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			InitRectangleSize();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			var g = pe.Graphics;
			var hideButtonImage = Resources.Icon_ShowImage_gray;
			if (_mouseOverHideRectangle)
			{
				hideButtonImage = _hideImage ? Resources.Icon_HideImage_green : Resources.Icon_ShowImage_green;
			}
			else
			{
				hideButtonImage = _hideImage ? Resources.Icon_HideImage_gray : Resources.Icon_ShowImage_gray;
			}

			g.DrawImage(hideButtonImage, _hideButtonRectangle);

			var deleteButtonImage = _mouseOverDeleteRectangle ? Resources.Icon_DeleteImage_green : Resources.Icon_DeleteImage_gray;
			g.DrawImage(deleteButtonImage, _deleteButtonRectangle);
		}

		/// <summary>
		/// Runs for every message the application dispatches, not only those sent to this control,
		/// so hover is followed even without mouse-enter events. Repainting happens only when a
		/// hover flag actually flips.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (Visible)
			{
				var r = RectangleToScreen(_hideButtonRectangle);
				var isContains = r.Contains(MousePosition);
				if (isContains != _mouseOverHideRectangle)
				{
					_mouseOverHideRectangle = isContains;
					Invalidate();
				}
				r = RectangleToScreen(_deleteButtonRectangle);
				isContains = r.Contains(MousePosition);
				if (isContains != _mouseOverDeleteRectangle)
				{
					_mouseOverDeleteRectangle = isContains;
					Invalidate();
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			Application.RemoveMessageFilter(this);
			base.Dispose(disposing);
		}

		~UcImagePreviewEditLayer()
		{
			Application.RemoveMessageFilter(this);
		}

		protected virtual void OnViewImageStateChanged(System.EventArgs e)
		{
			if (ViewImageStateChanged != null)
			{
				ViewImageStateChanged(this, e);
			}
		}

		protected virtual void OnDeleting(System.EventArgs e)
		{
			if (Deleting != null)
			{
				Deleting(this, e);
			}
		}

		/// <summary>
		/// The two rectangles are tested separately; at the default layout they do not overlap, so
		/// a click fires at most one action.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (_hideButtonRectangle.Contains(e.Location))
			{
				HideImage = !HideImage;
			}
			if (_deleteButtonRectangle.Contains(e.Location))
			{
				OnDeleting(new System.EventArgs());
			}
			base.OnMouseClick(e);
		}

		#endregion
	}
}

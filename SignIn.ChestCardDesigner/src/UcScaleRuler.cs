/*
 * Draws a millimeter ruler along the bottom edge (horizontal) or right edge (vertical): a
 * reference line, a tick per millimeter, longer ticks every 5 mm and labeled ticks every 10 mm,
 * over an optional colored work-area band. Initialize converts the pixel size into a length in
 * millimeters whenever the size or orientation changes. Painting maps each millimeter value to a
 * pixel offset from StartPosition. Every appearance property stores its value and invalidates, so
 * the next paint uses it. A message filter follows mouse moves and draws a position marker
 * straight onto the control, outside the paint cycle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using Orientation = System.Windows.Forms.Orientation;
using Keys = System.Windows.Forms.Keys;

namespace SignIn.ChestCardDesigner
{
	public class UcScaleRuler : Control, IMessageFilter
	{
		#region 字段

		private Font _scaleFont = new Font("宋体", 9);
		private Orientation _rulerOrientation = Orientation.Vertical;
		/// <summary>
		/// Pixel offset, from the top or left edge, of the tick for StartScaleValue.
		/// </summary>
		private int _startPosition = 20;
		/// <summary>
		/// Span of the control in millimeters, derived from Width or Height; it is truncated to
		/// whole millimeters when ticks are drawn.
		/// </summary>
		private float _rulerLengthMm;
		private int _startScaleValue;
		private bool _showMousePosition = true;
		private Color _referLineColor = Color.Blue;
		private ScaleTextAlignment _scaleTextAlignment;
		private int _scaleTextPaddingHeight = 10;
		/// <summary>
		/// Distance of the reference line from the bottom or right edge, exposed as
		/// ReferLinePaddingHeight; the work-area band also stops this far short of that edge.
		/// </summary>
		private int _referLineHeight = 1;
		private int _scaleLineHeight = 5;
		private int _fiveMmScaleLineHeight = 10;
		private int _centimeterScaleLineHeight = 15;
		/// <summary>
		/// Work-area band bounds in millimeters on the ruler's own scale; the band is drawn only
		/// when the end exceeds the start.
		/// </summary>
		private int _workAreaStartScaleValue;
		private int _workAreaEndScaleValue;
		private Color _workAreaBackColor = Color.White;

		#endregion

		#region 私有变量

		/// <summary>
		/// Control-relative position of the last mouse marker, kept so the next mouse move can
		/// paint over it in the background color.
		/// </summary>
		private Point _trackLastPoint;
		private IContainer components;

		#endregion

		#region 构造方法

		public UcScaleRuler()
		{
			// User painting with double buffering and a full redraw on resize, so the whole ruler
			// is redrawn when the control is stretched.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
			BackColor = Color.White;
			ForeColor = Color.Blue;
			Initialize();
			// The filter is registered only when the control is visible at construction; Dispose
			// and the finalizer both remove it.
			if (Visible) { Application.AddMessageFilter(this); }
		}

		/// <summary>
		/// 析构函数
		/// </summary>
		~UcScaleRuler()
		{
			Application.RemoveMessageFilter(this);
		}

		private void Initialize()
		{
			// Only the edge along the ruler counts: Width for a horizontal ruler, Height for a
			// vertical one.
			if (RulerOrientation == Orientation.Horizontal)
			{
				_rulerLengthMm = (float)UIHelper.PixelToMillimeters(Width);
			}
			else
			{
				_rulerLengthMm = (float)UIHelper.PixelToMillimeters(Height);
			}
		}

		/// <summary>
		/// 将毫米转换成像素。
		/// </summary>
		/// <param name="mm">毫米。</param>
		/// <returns></returns>
		private float ConvertMillimetersToPixels(float mm)
		{
			return (float)UIHelper.MillimetersToPixel(mm);
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			// The length is recomputed before the repaint so the tick loop uses the new span.
			Initialize();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The band is filled first so the reference line and ticks are drawn on top of it.
			OnPaintWorkAreaBackGround(e);
			if (RulerOrientation == Orientation.Horizontal)
			{
				e.Graphics.DrawLine(new Pen(_referLineColor), 0, Height - _referLineHeight, Width, Height - _referLineHeight);
				// The bound is exclusive: with StartScaleValue 0 and a span of 50.7 mm, (int)
				// gives 50 and ticks 0 to 49 are drawn.
				DrawScale(e.Graphics, (int)_rulerLengthMm + StartScaleValue);
			}
			else
			{
				//画参考线
				e.Graphics.DrawLine(new Pen(_referLineColor), Width - _referLineHeight, 0, Width - _referLineHeight, Height);
				//画刻度线
				DrawScale(e.Graphics, (int)_rulerLengthMm + StartScaleValue);
			}
		}

		protected virtual void OnPaintWorkAreaBackGround(PaintEventArgs e)
		{
			// Skipped when the band is empty or reversed, or when its color equals BackColor,
			// since filling would then change nothing.
			if (WorkAreaEndScaleValue > WorkAreaStartScaleValue && WorkAreaBackColor != BackColor)
			{
				if (RulerOrientation == Orientation.Horizontal)
				{
					// Mapped the same way as ticks. With StartPosition 20, StartScaleValue 0 and a
					// band from 10 to 60 mm, the band starts at 20 px plus the pixel length of 10
					// mm and spans the pixel length of 50 mm.
					var x = _startPosition + ConvertMillimetersToPixels(WorkAreaStartScaleValue - StartScaleValue);
					var w = ConvertMillimetersToPixels(WorkAreaEndScaleValue - WorkAreaStartScaleValue);
					var r = new RectangleF(x, 0, w, Height - ReferLinePaddingHeight);
					e.Graphics.FillRectangle(new SolidBrush(WorkAreaBackColor), r);
				}
				else
				{
					var y = _startPosition + ConvertMillimetersToPixels(WorkAreaStartScaleValue - StartScaleValue);
					var h = ConvertMillimetersToPixels(WorkAreaEndScaleValue - WorkAreaStartScaleValue);
					var r = new RectangleF(0, y, Width - ReferLinePaddingHeight, h);
					e.Graphics.FillRectangle(new SolidBrush(WorkAreaBackColor), r);
				}
			}
		}

		/// <summary>
		/// whidth is the exclusive end value in millimeters, not pixels. Each value i is placed at
		/// StartPosition plus the pixel length of (i - StartScaleValue), so the tick for
		/// StartScaleValue lands exactly at StartPosition.
		/// </summary>
		private void DrawScale(Graphics g, int whidth)
		{
			//循环开始
			for (int i = StartScaleValue; i < whidth; i++)
			{
				//计算出实际的位置
				float Position = StartPosition + ConvertMillimetersToPixels((i - StartScaleValue));
				int tagHeight;
				//每厘米的刻度
				if (i % 10 == 0)
				{
					// Labels are in centimeters: tick 30 is labeled "3". For negative multiples of
					// ten the remainder is still 0 and integer division truncates, so -20 is
					// labeled "-2".
					string s = (i / 10).ToString();
					SizeF textSize = g.MeasureString(s, _scaleFont);
					tagHeight = CentimeterScaleLineHeight;
					PointF textPoint;
					if (RulerOrientation == Orientation.Horizontal)
					{
						// Any alignment other than Left or Right centers the label on the tick;
						// Left ends it 2 px before the tick; Right starts it at the tick.
						var offset = textSize.Width / 2;
						if (ScaleTextAlignment == ScaleTextAlignment.Left)
						{
							offset = textSize.Width + 2;
						}
						else if (ScaleTextAlignment == ScaleTextAlignment.Right)
						{
							offset = 0;
						}
						// The label's bottom edge sits ScaleTextPaddingHeight pixels above the
						// reference line.
						textPoint = new PointF(Position - offset, Height - ScaleTextPaddingHeight - textSize.Height - _referLineHeight);
					}
					else
					{
						// Along a vertical ruler, Left puts the label's bottom 2 px above the tick
						// and Right puts its top height plus 2 px below the tick.
						var offset = textSize.Height / 2;
						if (ScaleTextAlignment == ScaleTextAlignment.Left)
						{
							offset = textSize.Height + 2;
						}
						else if (ScaleTextAlignment == ScaleTextAlignment.Right)
						{
							offset = (textSize.Height + 2) * -1;
						}

						// The label's right edge stays ScaleTextPaddingHeight pixels inside the
						// reference line.
						textPoint = new PointF(Width - ScaleTextPaddingHeight - textSize.Width - _referLineHeight, Position - offset);
					}
					g.DrawString(s, _scaleFont, new SolidBrush(ForeColor), textPoint);
				}
				else if (i % 5 == 0) { tagHeight = FiveMmScaleLineHeight; }
				else { tagHeight = MillimeterScaleLineHeight; }
				PointF p1, p2;
				if (RulerOrientation == Orientation.Horizontal)
				{
					// Each tick starts on the reference line and extends tagHeight pixels toward
					// the inner edge.
					p1 = new PointF(Position, Height - _referLineHeight);
					p2 = new PointF(Position, Height - tagHeight - _referLineHeight);
				}
				else
				{
					p1 = new PointF(Width - _referLineHeight, Position);
					p2 = new PointF(Width - tagHeight - _referLineHeight, Position);
				}
				g.DrawLine(new Pen(_referLineColor), p1, p2);
			} //结束循环
		}

		#endregion

		#region 属性

		/// <summary>
		/// 获取或设置控件的文本。
		/// </summary>
		[Browsable(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// 获取或设置标尺刻度字体。
		/// </summary>
		[DisplayName("标尺刻度字体")]
		public Font ScaleFont
		{
			get { return _scaleFont; }
			set
			{
				_scaleFont = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置标尺方向。
		/// </summary>
		[DisplayName("标尺方向")]
		public Orientation RulerOrientation
		{
			get { return _rulerOrientation; }
			set
			{
				_rulerOrientation = value;
				Initialize();
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置起始位置(像素)。
		/// </summary>
		[DisplayName("起始位置(像素)")]
		public int StartPosition
		{
			get { return _startPosition; }
			set
			{
				_startPosition = value;
				Initialize();
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置标尺开始刻度值(毫米)。
		/// </summary>
		[DisplayName("起始刻度值(毫米)")]
		public int StartScaleValue
		{
			get { return _startScaleValue; }
			set
			{
				_startScaleValue = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置是否在标尺上显示鼠标位置。
		/// </summary>
		[DisplayName("是否在标尺上显示鼠标位置")]
		public bool ShowMousePosition
		{
			get { return _showMousePosition; }
			set
			{
				_showMousePosition = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置参考线颜色。
		/// </summary>
		[DisplayName("参考线颜色")]
		public Color ReferLineColor
		{
			get { return _referLineColor; }
			set
			{
				// An empty or transparent color throws InvalidOperationException and leaves the
				// current color unchanged.
				if (value.IsEmpty || value == Color.Transparent) { throw new InvalidOperationException(SR.GetResource("无效的颜色！")); }
				_referLineColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置刻度文字位置(像素)。
		/// </summary>
		[DisplayName("刻度文字位置(像素)")]
		public ScaleTextAlignment ScaleTextAlignment
		{
			get { return _scaleTextAlignment; }
			set
			{
				_scaleTextAlignment = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置刻度文字距底部高度。
		/// </summary>
		[DisplayName("刻度文字距底部高度")]
		public int ScaleTextPaddingHeight
		{
			get { return _scaleTextPaddingHeight; }
			set
			{
				_scaleTextPaddingHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置参考线距底部高度(像素)。
		/// </summary>
		[DisplayName("参考线距底部高度(像素)")]
		public int ReferLinePaddingHeight
		{
			get { return _referLineHeight; }
			set
			{
				_referLineHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置毫米刻度线高度(像素)。
		/// </summary>
		[DisplayName("毫米刻度线高度(像素)")]
		public int MillimeterScaleLineHeight
		{
			get { return _scaleLineHeight; }
			set
			{
				_scaleLineHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置5毫米刻度线高度(像素)。
		/// </summary>
		[DisplayName("5毫米刻度线高度(像素)")]
		public int FiveMmScaleLineHeight
		{
			get { return _fiveMmScaleLineHeight; }
			set
			{
				_fiveMmScaleLineHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置厘米刻度线高度(像素)。
		/// </summary>
		[DisplayName("厘米刻度线高度(像素)")]
		public int CentimeterScaleLineHeight
		{
			get { return _centimeterScaleLineHeight; }
			set
			{
				_centimeterScaleLineHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置工作区开始刻度位置(毫米)。
		/// </summary>
		[DisplayName("工作区开始刻度位置(毫米)")]
		public int WorkAreaStartScaleValue
		{
			get { return _workAreaStartScaleValue; }
			set
			{
				_workAreaStartScaleValue = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 获取或设置工作区结束刻度位置(毫米)。
		/// </summary>
		[DisplayName("工作区结束刻度位置(毫米)")]
		public int WorkAreaEndScaleValue
		{
			get { return _workAreaEndScaleValue; }
			set
			{
				_workAreaEndScaleValue = value;
				Invalidate();
			}
		}

		[DisplayName("工作区背景色")]
		public Color WorkAreaBackColor
		{
			get { return _workAreaBackColor; }
			set
			{
				// Unlike ReferLineColor, an empty or transparent value here throws
				// ArgumentException; the stored color is left unchanged.
				if (value.IsEmpty || value == Color.Transparent) { throw new ArgumentException(SR.GetResource("无效的颜色值")); }
				_workAreaBackColor = value;
				Invalidate();
			}
		}

		#endregion

		#region IMessageFilter 成员

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool PreFilterMessage(ref Message m)
		{

			// When disabled or in the designer nothing is drawn, but messages still pass through
			// untouched.
			if (ShowMousePosition && !DesignMode)//在设计器中永远不要触发这个事件
			{
				// 0x200 is the Windows mouse-move message; every other message is ignored.
				if (m.Msg == 0x200)//鼠标移动事件
				{
					int X = 0, Y = 0;
					Point p = MousePosition;

					Point controlPos = new Point(X, Y);
					// Screen position of the control's top-left corner, compared against the
					// screen-based MousePosition.
					controlPos = PointToScreen(controlPos);
					bool msgInRuler = false;
					if (_rulerOrientation == Orientation.Horizontal)
					{
						// Only the coordinate along the ruler is tested. The marker follows the
						// cursor even above or below a horizontal ruler, or beside a vertical one,
						// as long as it is within the ruler's span.
						msgInRuler = (p.X >= controlPos.X) && (p.X <= controlPos.X + Width);
					}
					else
					{
						msgInRuler = (p.Y >= controlPos.Y) && (p.Y <= controlPos.Y + Height);
					}

					//判鼠标位置是否在标尺范围内
					if (msgInRuler)
					{
						X = p.X - controlPos.X;
						Y = p.Y - controlPos.Y;

						// Drawing here bypasses OnPaint, so the marker is not stored and any full
						// repaint wipes it.
						using (Graphics g = CreateGraphics())
						{
							if (_rulerOrientation == Orientation.Horizontal)
							{
								// Paints over the previous marker in BackColor, then draws the new
								// one at the cursor's X in the reference line color.
								g.DrawLine(new Pen(BackColor), _trackLastPoint.X, Height, _trackLastPoint.X, Height - _referLineHeight + 1);
								g.DrawLine(new Pen(_referLineColor), X, Height, X, Height - _referLineHeight);
							}
							else
							{
								// Same erase-then-draw step for a vertical ruler, using the
								// cursor's Y.
								g.DrawLine(new Pen(BackColor), Width, _trackLastPoint.Y, Width - _referLineHeight + 1, _trackLastPoint.Y);
								g.DrawLine(new Pen(_referLineColor), Width, Y, Width - _referLineHeight + 1, Y);
							}
							// Stored in control coordinates for the next erase.
							_trackLastPoint = new Point(X, Y);

						}
					}
				}
			}
			// Returning false lets every message continue to its normal target.
			return false;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Removed here as well as in the finalizer, so the application filter list stops
			// calling into a disposed ruler.
			Application.RemoveMessageFilter(this);
			if (disposing && (components != null))
			{
				// Disposes the container created in InitializeComponent, only on an explicit
				// Dispose.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		#region 组件设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

		#endregion
	}

}

/*
 * A WinForms control that shows a card layout held in a Layers.Canvas, paints its layers, and
 * turns mouse, arrow-key and context-menu input into selection, move, resize and delete calls on
 * that canvas. The canvas owns the layers and the selection. The control subscribes to its
 * CanvasChanged event to resync size and background, repaint, set HasChange and raise
 * SelectedLayersChanged. A mouse press hit-tests layers from the top down and records a drag mode
 * and position, which mouse moves then apply. A right click remembers the layer under the pointer
 * for the delete and QR-code menu items.
 */
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.ChestCardDesigner.Layers;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SignIn.ChestCardDesigner
{
    /// <summary>
    /// 证件卡设计画布
    /// </summary>
    public class UcCanvas : UserControl
    {
        /// <summary>
        /// The model that every edit here is forwarded to. Its CanvasChanged event is the only path
        /// by which this control resizes, repaints and reports selection changes after an edit.
        /// </summary>
        private readonly Layers.Canvas _canvas;
        private bool _showGrid = false;

        /// <summary>
        /// Drag mode chosen in OnMouseDown and read in OnMouseMove. OnMouseUp resets only Rectangle
        /// to None; Move and Size stay until a later mouse down sets another value.
        /// </summary>
        MouseLeftButtonSelectType _selectType;
        System.Drawing.Point _mouseStartPoint;
        /// <summary>
        /// Last pointer position seen during a drag. OnMouseMove takes the delta from it: a move
        /// from (10,10) to (13,8) shifts selected layers by (3,-2).
        /// </summary>
        System.Drawing.Point _mouseEndPoint;
        /// <summary>
        /// Code from the last layer hit test. -1 means no hit and 100 means the layer body (move).
        /// Any other value is passed to the canvas for stretching and to the layer for choosing a
        /// cursor.
        /// </summary>
        int _hitTestResult = 0;
        /// <summary>
        /// Layer under the pointer at the last right click; it is the target of both context-menu
        /// items.
        /// </summary>
        private LayerBase _positionLayer;

        private IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemQrcodeExtend;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UcCanvas()
            : this(new Layers.Canvas())
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="size">画布大小</param>
        public UcCanvas(Size size)
            : this(new Layers.Canvas() { Size = size })
        {
        }

        /// <summary>
        /// The public constructors funnel here, so a null canvas is rejected before any state is
        /// set up.
        /// </summary>
        internal UcCanvas(Layers.Canvas canvas)
        {
            if (canvas == null)
            {
                throw new ArgumentNullException("canvas");
            }

            this.SetStyle(ControlStyles.UserPaint, true);
            // true to use the system drawing architecture to paint the bits of a control
            // 如果此值为 true，则可通过处理 Paint 事件来绘制控件，而不是通过引发 Paint 事件
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // 指示控件在 WM_PAINT 消息中绘制，而不是在 WM_ERASEBKGND 消息中绘制
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // 指示控件是使用用于减少闪烁的缓冲区绘制其自身的

            _canvas = canvas;
            InitializeComponent();

            // Sizes and colours the control from the canvas once now, because the handler below
            // runs only on later changes.
            InitFromCanvas();

            // Every canvas change resyncs size and background, repaints, and republishes the
            // current selection, even when the selection itself did not change.
            _canvas.CanvasChanged += (sender, e) =>
            {
                // HasChange latches true on the first change the canvas flags as Modified; nothing
                // in this control sets it back to false.
                if (!HasChange && e.Modified)
                {
                    HasChange = true;
                }
                InitFromCanvas();
                this.Invalidate();
                OnSelectedLayersChanged(new SelectedLayersChangedEventArgs(_canvas.SelectedLayers));
            };
        }

        /// <summary>
        /// 初始画布
        /// </summary>
        private void InitFromCanvas()
        {
            // Canvas size is stored in millimetres, so UIHelper converts each dimension to pixels
            // for the control's on-screen size.
            this.Size = new Size(UIHelper.MillimetersToPixel(_canvas.Size.Width), UIHelper.MillimetersToPixel(_canvas.Size.Height));
            this.BackColor = _canvas.BackColor;
            // The background image is attached only while ShowCanvasBackgroundImage is true;
            // otherwise the plain BackColor shows.
            this.BackgroundImage = ShowCanvasBackgroundImage ? _canvas.BackgroundImage : null;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// 外边距
        /// </summary>
        [Browsable(false)]
        public new Padding Margin
        {
            // Margin is pinned to zero: the getter always returns zero and the setter ignores the
            // value passed in.
            get { return new Padding(0); }
            set { base.Margin = new Padding(0); }
        }

        /// <summary>
        /// 是否显示网格
        /// </summary>
        [DisplayName("显示网格")]
        [Description("设置是否显示网格线")]
        public bool ShowGrid
        {
            get { return _showGrid; }
            set
            {
                _showGrid = value;
                // Repaint so OnPaint draws or drops the grid right away.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 鼠标选中区域
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Rectangle SelectedRectangle { get; private set; }

        /// <summary>
        /// 被选择的图层
        /// </summary>
        [Browsable(false)]
        internal LayerBase[] SelectedLayers
        {
            get { return _canvas.SelectedLayers; }
        }

        /// <summary>
        /// 当前是否有图层被选中
        /// </summary>
        [Browsable(false)]
        internal bool HasLayerSelected
        {
            get { return _canvas.HasLayerSelected; }
        }

        /// <summary>
        /// 当前画布发生了更改
        /// </summary>
        [Browsable(false)]
        public bool HasChange { get; private set; }

        /// <summary>
        /// 当前画布是否为空
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty { get { return string.IsNullOrEmpty(_canvas.BackgroundImagePath) && _canvas.Layers.Length == 0; } }

        /// <summary>
        /// 画布大小，单位：毫米
        /// </summary>
        [Browsable(false)]
        public Size CanvasSize
        {
            get
            {
                return _canvas.Size;
            }
            set
            {
                _canvas.Size = value;
            }
        }

        /// <summary>
        /// 背景图片路径
        /// </summary>
        [Browsable(false)]
        public string BackgroundImagePath
        {
            get
            {
                return _canvas.BackgroundImagePath;
            }
            set
            {
                _canvas.BackgroundImagePath = value;
            }
        }

        /// <summary>
        /// 显示背景图片
        /// </summary>
        [Browsable(false)]
        public bool ShowCanvasBackgroundImage
        {
            get
            {
                return _canvas.ShowBackgroundImage;
            }
            set
            {
                // Resyncs only on a real change, through the SafeRunMethod extension, so the
                // control's background follows the flag.
                if (_canvas.ShowBackgroundImage != value)
                {
                    _canvas.ShowBackgroundImage = value;
                    this.SafeRunMethod(() => InitFromCanvas());
                }
            }
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        [Browsable(false)]
        public Image CanvasBackgroundImage
        {
            get { return _canvas.BackgroundImage; }
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Reset first so a press on an empty canvas leaves no stale hit code.
            _hitTestResult = -1;
            if (_canvas.Layers.Any())
            {
                var point = new Point(e.X, e.Y);
                LayerBase selectLayer = null;
                // Layers are painted in list order, so walking the list in reverse finds the
                // topmost layer under the pointer first.
                foreach (var layer in Enumerable.Reverse(_canvas.Layers))
                {
                    _hitTestResult = layer.HitTest(point);
                    if (_hitTestResult > -1)
                    {
                        selectLayer = layer;
                        break;
                    }
                }

                this.Cursor = Cursors.Default;
                // Unless Control is the only modifier held, the old selection is cleared. With
                // Ctrl alone it is kept, and the hit layer is added to it below. Ctrl+Shift also
                // clears, because the comparison is exact.
                if (ModifierKeys != Keys.Control)
                {
                    _canvas.UnSelectAll();
                    // Rectangle is the default mode for a press that hits no layer.
                    _selectType = MouseLeftButtonSelectType.Rectangle;
                }
                if (selectLayer != null)
                {
                    _canvas.SelectLayer(selectLayer);
                    // A hit code of 100 means the body was grabbed, so the drag moves the layer;
                    // any other code is a handle, so the drag resizes it.
                    if (_hitTestResult == 100)
                    {
                        this.Cursor = Cursors.SizeAll;
                        _selectType = MouseLeftButtonSelectType.Move;
                    }
                    else
                    {
                        this.Cursor = selectLayer.GetMouseOpeablePointCursor(_hitTestResult);
                        _selectType = MouseLeftButtonSelectType.Size;
                    }
                    // Capturing the mouse keeps move and up events coming while the pointer leaves
                    // the control during a drag.
                    this.Capture = true;
                }
            }
            // Both points start at the press location so the first move's delta is measured from
            // here.
            _mouseStartPoint.X = e.X;
            _mouseStartPoint.Y = e.Y;
            _mouseEndPoint.X = e.X;
            _mouseEndPoint.Y = e.Y;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var point = new Point(e.X, e.Y);

            // Hover feedback with no button down. It uses the first layer in list order whose hit
            // is a handle (not -1 or 100); body hits keep the default cursor.
            if (e.Button == MouseButtons.None)
            {
                var cur = Cursors.Default;
                foreach (var layer in _canvas.Layers)
                {
                    var hit = layer.HitTest(point);
                    if (hit > -1 && hit != 100)
                    {
                        cur = layer.GetMouseOpeablePointCursor(hit);
                        break;
                    }
                }
                this.Cursor = cur;
            }
            if (e.Button == MouseButtons.Left)
            {
                // The delta is taken from the previous move, not from the press point, so each
                // event adds only the latest step.
                int subX = e.X - _mouseEndPoint.X;
                int subY = e.Y - _mouseEndPoint.Y;
                _mouseEndPoint.X = e.X;
                _mouseEndPoint.Y = e.Y;

                if (_selectType == MouseLeftButtonSelectType.Size)
                {
                    // Resizing passes the absolute pointer position and the handle code, and the
                    // canvas stretches the most recently selected layer. Rectangle mode does
                    // nothing during a move.
                    _canvas.StretchingLastSelectLayer(point, _hitTestResult);
                }
                else if (_selectType == MouseLeftButtonSelectType.Move)
                {
                    this.Cursor = Cursors.SizeAll;
                    _canvas.MoveSelectedLayers(subX, subY);
                }
            }
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Only rectangle selection ends here; Move and Size modes are kept.
            if (_selectType == MouseLeftButtonSelectType.Rectangle)
                _selectType = MouseLeftButtonSelectType.None;

            this.Cursor = Cursors.Default;
            // Releases the capture taken in OnMouseDown.
            this.Capture = false;

            // A right click repeats the top-down hit test, overwriting _hitTestResult, to find the
            // layer the menu will act on.
            if (e.Button == MouseButtons.Right)
            {
                var point = new Point(e.X, e.Y);
                LayerBase selectLayer = null;
                foreach (var layer in Enumerable.Reverse(_canvas.Layers))
                {
                    _hitTestResult = layer.HitTest(point);
                    if (_hitTestResult > -1)
                    {
                        selectLayer = layer;
                        break;
                    }
                }
                _positionLayer = selectLayer;
                if (selectLayer != null)
                {
                    // The QR-code item is shown only when the clicked layer is a QrCodeLayer.
                    toolStripMenuItemQrcodeExtend.Visible = _positionLayer is QrCodeLayer;
                    // Control.MousePosition is in screen coordinates, which is what
                    // ContextMenuStrip.Show(Point) takes here.
                    contextMenuStrip.Show(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// 方向键按下
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arrow keys nudge the selection by one pixel only when something is selected. keyData
            // must equal a bare arrow key, so modified arrows such as Shift+Left are not nudged.
            if (_canvas.HasLayerSelected)
            {
                int offsetX = 0, offsetY = 0;
                if (keyData == Keys.Left)
                {
                    offsetX = -1;
                    offsetY = 0;
                }
                else if (keyData == Keys.Right)
                {
                    offsetX = 1;
                    offsetY = 0;
                }
                else if (keyData == Keys.Up)
                {
                    offsetX = 0;
                    offsetY = -1;
                }
                else if (keyData == Keys.Down)
                {
                    offsetX = 0;
                    offsetY = 1;
                }
                if (offsetX != 0 || offsetY != 0)
                {
                    _canvas.MoveSelectedLayers(offsetX, offsetY);
                }
            }
            
            // The key is always passed on to the base, so it is never marked handled here.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 图层被选中发生更改
        /// </summary>
        internal event EventHandler<SelectedLayersChangedEventArgs> SelectedLayersChanged;

        /// <summary>
        /// 所选图层被改变
        /// </summary>
        /// <param name="e"></param>
        private void OnSelectedLayersChanged(SelectedLayersChangedEventArgs e)
        {
            // Null when no handler is attached; raising is skipped in that case.
            if (SelectedLayersChanged != null)
            {
                SelectedLayersChanged(this, e);
            }
        }

        /// <summary>
        /// 绘制图层
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowGrid)
            {
                // Grid geometry: the cell count is the whole number of millimetres and the spacing
                // is pixels per millimetre. For example, 85.6 mm across 323 px gives 85 cells
                // about 3.77 px apart. PaintGrid is empty here and left for overrides.
                var millimetersX = UIHelper.PixelToMillimeters(this.Width);
                var millimetersY = UIHelper.PixelToMillimeters(this.Height);
                PaintGrid(e.Graphics, (int)millimetersX, Orientation.Vertical, this.Width / (float)millimetersX);
                PaintGrid(e.Graphics, (int)millimetersY, Orientation.Horizontal, this.Height / (float)millimetersY);
            }
            // List order sets the stacking: later layers paint over earlier ones, which matches
            // the reverse walk in hit testing.
            foreach (var layer in _canvas.Layers)
            {
                layer.Paint(e.Graphics);
            }
            // Guide lines are drawn last so they stay visible above all layers.
            PaintAlignedLine(e.Graphics);
        }

        /// <summary>
        /// 绘制网格
        /// </summary>
        /// <param name="g">绘布</param>
        /// <param name="whidth">网格个数</param>
        /// <param name="gridOrientation">横向或者纵向</param>
        /// <param name="percent">百分比</param>
        protected virtual void PaintGrid(Graphics g, int whidth, Orientation gridOrientation, float percent)
        {
        }

        /// <summary>
        /// 绘制对齐辅助线
        /// </summary>
        /// <param name="g"></param>
        protected virtual void PaintAlignedLine(Graphics g)
        {
            // Guides follow only the most recently selected layer, by SelectedTime, and only when
            // it is a RectangleLayer.
            var selected = _canvas.SelectedLayers.OrderByDescending(t => t.SelectedTime).FirstOrDefault();
            var rectangleLayerSelected = selected as RectangleLayer;
            if (rectangleLayerSelected != null)
            {
                // Candidates are every other RectangleLayer, told apart by Id.
                var items = _canvas.Layers.Where(t => t.Id != rectangleLayerSelected.Id && t is RectangleLayer).Select(t => t as RectangleLayer).ToList();
                // An edge matches by exact integer equality, either on the same edge or on a
                // touching opposite edge. The line spans both layers: a selected left of 50 (y
                // 20–40) and another right of 50 (y 60–90) give a red line at x=50 from y 20 to
                // 90. Only the first match per side is drawn.
                var leftLayer = items.FirstOrDefault(t => t.Rectangle.Left == rectangleLayerSelected.Rectangle.Left || t.Rectangle.Right == rectangleLayerSelected.Rectangle.Left);
                if (leftLayer != null)
                {
                    var from = Math.Min(leftLayer.Rectangle.Top, rectangleLayerSelected.Rectangle.Top);
                    var to = Math.Max(leftLayer.Rectangle.Bottom, rectangleLayerSelected.Rectangle.Bottom);
                    g.DrawLine(Pens.Red, new Point(rectangleLayerSelected.Rectangle.Left, from), new Point(rectangleLayerSelected.Rectangle.Left, to));
                }
                var rightLayer = items.FirstOrDefault(t => t.Rectangle.Right == rectangleLayerSelected.Rectangle.Right || t.Rectangle.Left == rectangleLayerSelected.Rectangle.Right);
                if (rightLayer != null)
                {
                    var from = Math.Min(rightLayer.Rectangle.Top, rectangleLayerSelected.Rectangle.Top);
                    var to = Math.Max(rightLayer.Rectangle.Bottom, rectangleLayerSelected.Rectangle.Bottom);
                    g.DrawLine(Pens.Red, new Point(rectangleLayerSelected.Rectangle.Right, from), new Point(rectangleLayerSelected.Rectangle.Right, to));
                }
                // The top and bottom checks mirror the left and right ones, with lines spanning
                // the horizontal union of the two layers.
                var topLayer = items.FirstOrDefault(t => t.Rectangle.Top == rectangleLayerSelected.Rectangle.Top || t.Rectangle.Bottom == rectangleLayerSelected.Rectangle.Top);
                if (topLayer != null)
                {
                    var from = Math.Min(topLayer.Rectangle.Left, rectangleLayerSelected.Rectangle.Left);
                    var to = Math.Max(topLayer.Rectangle.Right, rectangleLayerSelected.Rectangle.Right);
                    g.DrawLine(Pens.Red, new Point(from, rectangleLayerSelected.Rectangle.Top), new Point(to, rectangleLayerSelected.Rectangle.Top));
                }
                var bottomLayer = items.FirstOrDefault(t => t.Rectangle.Bottom == rectangleLayerSelected.Rectangle.Bottom || t.Rectangle.Top == rectangleLayerSelected.Rectangle.Bottom);
                if (bottomLayer != null)
                {
                    var from = Math.Min(bottomLayer.Rectangle.Left, rectangleLayerSelected.Rectangle.Left);
                    var to = Math.Max(bottomLayer.Rectangle.Right, rectangleLayerSelected.Rectangle.Right);
                    g.DrawLine(Pens.Red, new Point(from, rectangleLayerSelected.Rectangle.Bottom), new Point(to, rectangleLayerSelected.Rectangle.Bottom));
                }
            }
        }

        /// <summary>
        /// 添加新图层
        /// </summary>
        /// <param name="layer"></param>
        internal void AddLayer(LayerBase layer)
        {
            _canvas.AddLayer(layer);
        }
        internal Canvas GetCanvas()
        {
            // Hands out the result of _canvas.Clone() rather than _canvas itself; the as cast
            // yields null if Clone returns another type.
            return _canvas.Clone() as Canvas;
        }
        /// <summary>
        /// These forwarders leave all change logic to the canvas; the control updates on screen
        /// only through its CanvasChanged handler.
        /// </summary>
        internal void ChangeLayerLocation(LayerBase layer, Point location)
        {
            _canvas.ChangeLayerLocation(layer, location);
        }


        internal void ChangeLayerSize(LayerBase layer, SizeF newSize)
        {
            _canvas.ChangeLayerSize(layer, newSize);
        }

        internal void ChangeTextLayerFontAutoSize(TextLayer layer, bool isFontAutoSize)
        {
            _canvas.ChangeTextLayerFontAutoSize(layer, isFontAutoSize);
        }

        internal void ChangeTextLayerText(TextLayer layer, string text)
        {
            _canvas.ChangeTextLayerText(layer, text);
        }


        internal void ChangeTextLayerFont(TextLayer layer, Font font)
        {
            _canvas.ChangeTextLayerFont(layer, font);
        }

        internal void ChangeTextLayerForeColor(TextLayer layer, Color foreColor)
        {
            _canvas.ChangeTextLayerForeColor(layer, foreColor);
        }

        internal void ChangeTextLayerAlignment(TextLayer layer, ContentAlignment alignment)
        {
            _canvas.ChangeTextLayerAlignment(layer, alignment);
        }

        internal void ChangeRotateLayerAngle(RotationRectangleLayer layer, RotationAngleType angle)
        {
            _canvas.ChangeRotateLayerAngle(layer, angle);
        }

        /// <summary>
        /// 移动所选图层
        /// </summary>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        internal void MoveSelectedLayers(int offsetX, int offsetY)
        {
            _canvas.MoveSelectedLayers(offsetX, offsetY);
        }

        /// <summary>
        /// Replaces this canvas's layers with those of another canvas. None does nothing. Full also
        /// replaces the background path, while the other levels keep the current background.
        /// </summary>
        internal void OverlayStyle(Canvas canvas,OverlayStyleLevel level)
        {
            if (level == OverlayStyleLevel.None)
            {
                return;
            }
            // Layers are copied to a list first so that removing them does not disturb the loop.
            var layers = _canvas.Layers.ToList();
            foreach(var layer in layers)
            {
                _canvas.RemoveLayer(layer);
            }
            if (level == OverlayStyleLevel.Full)
            {
                _canvas.BackgroundImagePath = "";
            }
            // With a null source the canvas is left emptied of layers, and, under Full, with no
            // background path.
            if (canvas != null)
            {
                foreach (var layer in canvas.Layers)
                {
                    _canvas.AddLayer(layer);
                }
                if (level == OverlayStyleLevel.Full)
                {
                    _canvas.BackgroundImagePath = canvas.BackgroundImagePath;
                }
            }
        }

        /// <summary>
        /// Checks layers against a set of field names and does nothing when either the fields or
        /// the layers are empty.
        /// </summary>
        internal void ValidateLayerFieldIsExist(IList<CLEventUserJoinField> fields)
        {
            if (fields == null || !fields.Any() || !_canvas.Layers.Any())
            {
                return;
            }
            var layers = _canvas.Layers;
            foreach (var layer in layers)
            {
                // Despite its name, exist is true when no field's FieldName equals the layer's
                // Name; those layers are handed to InvalidateLayer.
                var exist = fields.All(t => t.FieldName != layer.Name);
                if (exist)
                {
                    _canvas.InvalidateLayer(layer);
                }
            }
        }

        /// <summary>
        /// Removes the layer picked by the last right click, then clears the reference so a
        /// repeated click has no effect.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (_positionLayer != null)
            {
                _canvas.RemoveLayer(_positionLayer);
                _positionLayer = null;
            }
        }

        /// <summary>
        /// 二维码扩展参数
        /// </summary>
        public QrCodeExtendUrlProcesser ExtendUrlProcesser { get; set; }

        /// <summary>
        /// Needs a processor delegate. The layer's current settings go in by ref, and the possibly
        /// edited values are applied through the canvas only when the delegate returns true.
        /// </summary>
        private void toolStripMenuItemQrcodeExtend_Click(object sender, System.EventArgs e)
        {
            if (_positionLayer != null && _positionLayer is QrCodeLayer && ExtendUrlProcesser != null)
            {
                var layer = _positionLayer as QrCodeLayer;
                var l_enable = layer.EnableExtendUrl;
                var l_url = layer.ExtendUrl;
                if (ExtendUrlProcesser(ref l_enable, ref l_url))
                {
                    _canvas.ChangeQrcodeLayerExtend(layer, l_enable, l_url);
                }
            }
        }

        #region Structs
        /// <summary>
        /// Drag modes for the left button: None, Move (body), Size (handle) and Rectangle (press on
        /// empty area or on nothing).
        /// </summary>
        enum MouseLeftButtonSelectType
        {
            None,
            Move,
            Size,
            Rectangle
        }
        #endregion

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
        }

        /// <summary>
        /// components owns the context menu, since it was created with that container, so disposing
        /// it also frees the menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu with the QR-code item above Delete. Display text is looked up
        /// through SR.GetResource, while AccessibleName keeps the lookup key. AutoScaleMode None
        /// stops the millimetre-derived pixel size from being rescaled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItemQrcodeExtend = new ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemQrcodeExtend,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(161, 70);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(160, 22);
            this.deleteToolStripMenuItem.Text = SR.GetResource("删除");
            this.deleteToolStripMenuItem.AccessibleName = "删除";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItemQrcodeExtend
            // 
            this.toolStripMenuItemQrcodeExtend.Name = "toolStripMenuItemQrcodeExtend";
            this.toolStripMenuItemQrcodeExtend.Size = new Size(160, 22);
            this.toolStripMenuItemQrcodeExtend.Text = SR.GetResource("二维码扩展用途");
            this.toolStripMenuItemQrcodeExtend.AccessibleName = "二维码扩展用途";
            this.toolStripMenuItemQrcodeExtend.Click += new EventHandler(this.toolStripMenuItemQrcodeExtend_Click);
            // 
            // UcCanvas
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "UcCanvas";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

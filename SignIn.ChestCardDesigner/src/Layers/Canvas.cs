/*
 * Holds the designer's editable state: layers in drawing order, the selection, the size in
 * millimetres, background color and image, and a Tag for the source style. Each change method
 * edits the layer and then raises CanvasChanged, so a listening view stays in step. The Size,
 * BackgroundImagePath and ShowBackgroundImage setters raise it only when the value differs;
 * BackColor and Tag raise nothing. AddLayer sets each layer's OwnerCanvas. Clone yields a copy
 * with cloned layers, no selection and no subscribers.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using SignIn.ChestCardDesigner.EventArgs;
    using SignIn.Common;

    /// <summary>
    /// 画布模型：UcCanvas 显示的图层列表、选中状态、尺寸（毫米）与背景。
    /// 每次改动都发出 CanvasChanged：图层被编辑时 Modified 为 true，仅选中状态变化时为 false。
    /// </summary>
    internal class Canvas : ICloneable
    {
        /// <summary>
        /// Layers and SelectedLayers return array copies, so callers cannot change these lists
        /// except through the methods here.
        /// </summary>
        private List<LayerBase> _layers = new List<LayerBase>();
        /// <summary>
        /// Kept in selection order; SelectLayer keeps any layer from appearing twice.
        /// </summary>
        private List<LayerBase> _selectedLayers = new List<LayerBase>();
        /// <summary>
        /// Default card size is 90 × 120 mm.
        /// </summary>
        private Size _size = new Size(90, 120);
        private string _backgroundImagePath = "";
        /// <summary>
        /// Cache for BackgroundImagePath; null means either not loaded yet or the load failed.
        /// </summary>
        private Image _backgroundImage;
        private bool _showBackgroundImage = true;

        public event EventHandler<CanvasChangedEventArgs> CanvasChanged;

        /// <summary>图层（按绘制顺序）</summary>
        public LayerBase[] Layers { get { return _layers.ToArray(); } }

        /// <summary>选中的图层（按选中先后，第一个为对齐基准）</summary>
        public LayerBase[] SelectedLayers { get { return _selectedLayers.ToArray(); } }

        public bool HasLayerSelected { get { return _selectedLayers.Count > 0; } }

        /// <summary>画布尺寸，单位：毫米</summary>
        public Size Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    OnCanvasChanged(true);
                }
            }
        }

        public Color BackColor { get; set; } = Color.White;

        /// <summary>背景图片本地路径；空串表示无背景</summary>
        public string BackgroundImagePath
        {
            get { return _backgroundImagePath; }
            set
            {
                // Null is stored as empty, so clearing with null when there is already no
                // background compares equal and raises no event.
                value = value ?? "";
                if (_backgroundImagePath != value)
                {
                    _backgroundImagePath = value;
                    // Drops the cached image so the getter loads from the new path.
                    _backgroundImage = null;
                    OnCanvasChanged(true);
                }
            }
        }

        /// <summary>背景图片（按 BackgroundImagePath 读取，读取失败为 null）</summary>
        public Image BackgroundImage
        {
            get
            {
                // Loaded lazily on first read; after a failed load the field stays null, so each
                // later read tries again.
                if (_backgroundImage == null && !string.IsNullOrEmpty(_backgroundImagePath))
                {
                    ImageHelper.SafeLoadImage(_backgroundImagePath, out _backgroundImage);
                }
                return _backgroundImage;
            }
        }

        public bool ShowBackgroundImage
        {
            get { return _showBackgroundImage; }
            set
            {
                if (_showBackgroundImage != value)
                {
                    _showBackgroundImage = value;
                    OnCanvasChanged(true);
                }
            }
        }

        /// <summary>转换来源（CanvasConverter 用来保留原始的图片路径）</summary>
        public object Tag { get; set; }

        public void AddLayer(LayerBase layer)
        {
            // Appended last, so the new layer draws on top of the others.
            if (layer == null) throw new ArgumentNullException(nameof(layer));
            layer.OwnerCanvas = this;
            _layers.Add(layer);
            OnCanvasChanged(true);
        }

        public void RemoveLayer(LayerBase layer)
        {
            // Taken out of the selection first so no selected layer remains outside the layer
            // list; the event fires only if the layer was in the list.
            _selectedLayers.Remove(layer);
            if (_layers.Remove(layer))
            {
                OnCanvasChanged(true);
            }
        }

        public void SelectLayer(LayerBase layer)
        {
            // Null and already-selected layers are ignored and raise no event.
            if (layer != null && !_selectedLayers.Contains(layer))
            {
                layer.Select();
                _selectedLayers.Add(layer);
                OnCanvasChanged(false);
            }
        }

        public void UnSelectAll()
        {
            // CanvasChanged is raised even when nothing was selected.
            foreach (var layer in _selectedLayers)
            {
                layer.UnSelect();
            }
            _selectedLayers.Clear();
            OnCanvasChanged(false);
        }

        /// <summary>标记图层为失效（字段已不存在），绘制时显示警告图标</summary>
        public void InvalidateLayer(LayerBase layer)
        {
            layer.Invalidated = true;
            OnCanvasChanged(false);
        }

        public void MoveSelectedLayers(int offsetX, int offsetY)
        {
            foreach (var layer in _selectedLayers)
            {
                // Every selected layer moves by the same offset; the event is raised once, even
                // with an empty selection.
                layer.Move(offsetX, offsetY);
            }
            OnCanvasChanged(true);
        }

        /// <summary>拉伸最后选中图层的操作点</summary>
        public void StretchingLastSelectLayer(Point point, int pointIndex)
        {
            // Picks the layer with the latest SelectedTime rather than the last in the list; with
            // no selection nothing happens and no event is raised.
            var layer = _selectedLayers.OrderByDescending(t => t.SelectedTime).FirstOrDefault();
            if (layer != null)
            {
                layer.MoveMouseOpeablePoint(point, pointIndex);
                OnCanvasChanged(true);
            }
        }

        public void ChangeLayerLocation(LayerBase layer, Point location)
        {
            // Move keeps a rotated layer's cached bounds in step with its base rectangle.
            layer.Move(location.X - layer.Location.X, location.Y - layer.Location.Y);
            OnCanvasChanged(true);
        }

        public void ChangeLayerSize(LayerBase layer, SizeF size)
        {
            var rotateLayer = layer as RotationRectangleLayer;
            var angle = rotateLayer != null ? rotateLayer.RotationAngle : RotationAngleType.None;
            // Resetting the angle around the resize makes a rotated layer recompute its bounds.
            if (rotateLayer != null) rotateLayer.RotationAngle = RotationAngleType.None;
            layer.Size = size;
            if (rotateLayer != null) rotateLayer.RotationAngle = angle;
            OnCanvasChanged(true);
        }

        public void ChangeTextLayerFontAutoSize(TextLayer layer, bool isAutoFontSize)
        {
            layer.IsAutoFontSize = isAutoFontSize;
            OnCanvasChanged(true);
        }

        public void ChangeTextLayerText(TextLayer layer, string text)
        {
            layer.Text = text;
            OnCanvasChanged(true);
        }

        public void ChangeTextLayerFont(TextLayer layer, Font font)
        {
            layer.Font = font;
            OnCanvasChanged(true);
        }

        public void ChangeTextLayerForeColor(TextLayer layer, Color foreColor)
        {
            layer.ForeColor = foreColor;
            OnCanvasChanged(true);
        }

        public void ChangeTextLayerAlignment(TextLayer layer, ContentAlignment alignment)
        {
            layer.Alignment = alignment;
            OnCanvasChanged(true);
        }

        public void ChangeRotateLayerAngle(RotationRectangleLayer layer, RotationAngleType angle)
        {
            layer.RotationAngle = angle;
            OnCanvasChanged(true);
        }

        public void ChangeQrcodeLayerExtend(QrCodeLayer layer, bool enableExtendUrl, string extendUrl)
        {
            layer.EnableExtendUrl = enableExtendUrl;
            layer.ExtendUrl = extendUrl;
            OnCanvasChanged(true);
        }

        /// <summary>复制画布与图层（图层为浅复制），不带事件订阅</summary>
        public object Clone()
        {
            // MemberwiseClone copies the size, background path, cached image reference, BackColor
            // and Tag as they are.
            var canvas = (Canvas)this.MemberwiseClone();
            // Subscribers of the original must not receive events from the copy.
            canvas.CanvasChanged = null;
            // Each layer is copied through its own Clone.
            canvas._layers = _layers.Select(t => (LayerBase)t.Clone()).ToList();
            // The copy starts with nothing selected, since the selection refers to the original's
            // layers.
            canvas._selectedLayers = new List<LayerBase>();
            return canvas;
        }

        protected virtual void OnCanvasChanged(bool modified)
        {
            CanvasChanged?.Invoke(this, new CanvasChangedEventArgs(modified));
        }
    }
}

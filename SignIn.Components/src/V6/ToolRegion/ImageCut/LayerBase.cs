using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.ToolRegion.ImageCut
{
    /// <summary>
    /// 部件层的基类
    /// </summary>
    /// <remarks>可以将部件理解为一个可控件,该可控件有自已的属性及方法,可以进行各项操作</remarks>
    internal abstract class LayerBase : ICloneable
    {
        /// <summary>
        /// 获取部件层的鼠标可操作点的数目
        /// </summary>
        [Browsable(false)]
        public abstract int MouseOperablePointNumber { get; }

        #region 字段
        /// <summary>
        /// 部件层的背景色
        /// </summary>
        private Color _backColor = Color.Transparent;
        /// <summary>
        /// 部件层的边框色
        /// </summary>
        private Color _borderColor = Color.SkyBlue;

        /// <summary>
        /// 部件层的框线粗
        /// </summary>
        private int _borderSize = 1;

        /// <summary>
        /// 部件可操作点背景色
        /// </summary>
        private Color _opeablePointBackColor = Color.White;

        /// <summary>
        /// 部件可操作点边框色
        /// </summary>
        private Color _opeablePointBorderColor = Color.SkyBlue;

        #endregion

        #region 初始化及构造函数
        /// <summary>
        /// 初始化 <see cref="LayerBase"/> 类的新实例。
        /// </summary>
        protected LayerBase()
        {
            // A new GUID string is assigned once here and Id has a private setter, so it is never
            // null or empty and differs per instance; Clone copies it, so a clone shares its
            // source's Id.
            this.Id = Guid.NewGuid().ToString();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取部件图层的唯一ID值
        /// </summary>
        /// <value>本属性值不能为空或空字符串.</value>
        public string Id { get; private set; }

        /// <summary>
        /// 获取或设置部件层的名称
        /// </summary>
        [DisplayName("名称")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 获取或设置部件层的显示图标
        /// </summary>
        /// <value>默认为 null (在界面上看不到任何图标显示.)</value>
        [DisplayName("图标")]
        public virtual Image Icon { get; set; }

        /// <summary>
        /// 获取或设置部件层的尺寸(单位为毫米)
        /// </summary>
        [DisplayName("尺寸(毫米)")]
        public virtual SizeF Size { get; set; }

        /// <summary>
        /// 获取或设置部件层的起始坐标(也就是左上角坐标的位置)
        /// </summary>
        [DisplayName("起始坐标")]
        public virtual Point Location { get; set; }

        /// <summary>
        /// 获取或设置部件层的标记对象(自已可随意使用任何对象放于此处,辅助操作)
        /// </summary>
        [Browsable(false)]
        public virtual object Tag { get; set; }

        /// <summary>
        /// 获取或设置部件层的背景色
        /// </summary>
        [DisplayName("背景色")]
        public virtual Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        /// <summary>
        /// 获取或设置部件层的边框颜色
        /// </summary>
        [DisplayName("边框颜色")]
        public virtual Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                // Empty and Transparent are rejected because the border would not be visible;
                // every other color, including one equal to BackColor, is accepted here.
                if (value.IsEmpty || (value == Color.Transparent))
                {
                    throw new ArgumentException(SR.GetResource("无效的边框颜色"));
                }

                _borderColor = value;
            }
        }

        /// <summary>
        /// 获取或设置部件层的边框线宽度
        /// </summary>
        [DisplayName("边框线粗")]
        public virtual int BorderSize
        {
            get { return _borderSize; }
            set { _borderSize = value; }
        }

        /// <summary>
        /// 获取部件层是否已被选择
        /// </summary>
        [Browsable(false)]
        public virtual bool Selected { get; private set; }

        /// <summary>
        /// 获取部件层被选择的时间(如果没有被选择,本属性值为<c>null</c>)
        /// </summary>
        [Browsable(false)]
        public DateTime? SelectedTime { get; private set; }

        /// <summary>
        /// 获取或设置部件层可操作点(用鼠标操作的点)的背景色
        /// </summary>
        [DisplayName("可操作点背景色")]
        public virtual Color MouseOpeablePointBackColor
        {
            get { return _opeablePointBackColor; }
            set { _opeablePointBackColor = value; }
        }

        /// <summary>
        /// 获取或设置部件层可操作点(用鼠标操作的点)的边框色
        /// </summary>
        [DisplayName("可操作点边框色")]
        public virtual Color MouseOpeablePointBorderColor
        {
            get { return _opeablePointBorderColor; }
            set { _opeablePointBorderColor = value; }
        }

        /// <summary>
        /// 获取或设置将此部件层绘制于 指定的容器
        /// </summary>
        [Browsable(false)]
        public virtual Control OwnerCanvas { get; set; }

        /// <summary>
        /// 获取或设置控制部件层是否被无效化(用于重绘)
        /// </summary>
        [Browsable(false)]
        public virtual bool Invalidated { get; set; }
        #endregion

        #region 公共方法

        /// <summary>
        /// 选择部件层
        /// </summary>
        public virtual void Select()
        {
            // Selected and SelectedTime are only changed together through Select and UnSelect, so
            // SelectedTime is non-null exactly while Selected is true.
            this.Selected  = true;
            // Calling Select again on a selected layer refreshes the time, which lets callers
            // order several selections by when they were last picked.
            this.SelectedTime = DateTime.Now;
        }

        /// <summary>
        /// 取消部件层的选择
        /// </summary>
        public virtual void UnSelect()
        {
            this.Selected = false;
            this.SelectedTime = null;
        }
        #endregion

        #region 虚方法
        /// <summary>
        /// 获取部件层的指定可操作点处于客户区的位置(可操作点为<see cref="MouseOperablePointNumber"/>值,值从0至<see cref="MouseOperablePointNumber"/>-1)
        /// </summary>
        /// <param name="pointIndex">可操作点的索引</param>
        /// <returns>部件层的指定可操作点处于客户区的 <see cref="Point"/> 对象</returns>
        public virtual Point GetMouseOpeablePointLocation(int pointIndex)
        {
            // Base layers expose no handles; derived layers that report a non-zero
            // MouseOperablePointNumber must override this to return each handle's client position.
            return new Point(0, 0);
        }

        /// <summary>
        /// 获取部件层的指定可操作点处于客户区的区域
        /// </summary>
        /// <param name="pointIndex">可操作点的索引</param>
        /// <returns>部件层的指定可操作点处于客户区的 <see cref="Rectangle"/> 对象</returns>
        public virtual Rectangle GetMouseOpeablePointRectangle(int pointIndex)
        {
            Point pt = this.GetMouseOpeablePointLocation(pointIndex);

            // The hit box is 9x9 centred on the handle, e.g. a handle at (50,20) covers x 46..54
            // and y 16..24 (Rectangle.Contains excludes Right and Bottom, so 46..54 inclusive).
            return new Rectangle(pt.X - 4, pt.Y - 4, 9, 9);
        }

        /// <summary>
        /// 获取部件层的指定可操作点在鼠标位于此点时显示的鼠标光标
        /// </summary>
        /// <param name="pointIndex">可操作点的索引</param>
        /// <returns>部件层的指定可操作点所需要显示的 <see cref="Cursor"/> 对象</returns>
        public virtual System.Windows.Forms.Cursor GetMouseOpeablePointCursor(int pointIndex)
        {
            return Cursors.Default;
        }

        /// <summary>
        /// 测试部件层与指定的点是否存在交集
        /// </summary>
        /// <param name="point">要测试的 <see cref="Point"/> 对象</param>
        /// <returns>请参见<see cref="HitTestResult"/> 类</returns>
        public virtual int HitTest(Point point)
        {
            // A layer that does not override HitTest never reports a hit, so it cannot be picked
            // or dragged with the mouse.
            return HitTestResult.PointNotInWorkArea;
        }

        /// <summary>
        /// 判断指定的点是否在部件层的工作区内
        /// </summary>
        /// <param name="point">要测试的 <see cref="Point"/> 对象</param>
        /// <returns>如果在工作已内, 返回 true , 否则返回 false </returns>
        public virtual bool PointInWorkArea(Point point)
        {
            return false;
        }

        /// <summary>
        /// 判断部件层是否与指定的区域存在交集
        /// </summary>
        /// <param name="rectangle">要测试的 <see cref="Rectangle"/> 对象</param>
        /// <returns>如果相交存在照, 返回 true , 否则返回 false </returns>
        public virtual bool IntersectsWith(Rectangle rectangle)
        {
            return false;
        }

        /// <summary>
        /// 移动部件层
        /// </summary>
        /// <param name="deltaX">横向偏移量</param>
        /// <param name="deltaY">纵向偏移量</param>
        public virtual void Move(int deltaX, int deltaY)
        {

        }

        /// <summary>
        /// 移动部件层的指定可操作点
        /// </summary>
        /// <param name="point">新的位置</param>
        /// <param name="pointIndex">可操作点的索引</param>
        public virtual void MoveMouseOpeablePoint(Point point, int pointIndex)
        {

        }

        /// <summary>
        /// 创建当前对象的浅表副本
        /// </summary>
        /// <returns>创建的新对象</returns>
        public object Clone()
        {
            // This is a shallow copy: reference members such as Icon, Tag and OwnerCanvas are
            // shared with the source, and Id is not regenerated.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 绘制部件层的主体
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        public virtual void Paint(Graphics g)
        {

        }

        /// <summary>
        /// 绘制部件背景
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        protected virtual void PaintBackground(Graphics g)
        {
        }

        /// <summary>
        /// 绘制部件可操作点(根据情况由开发人员重写此方法)
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        protected virtual void PaintMouseOpeablePoint(Graphics g)
        {
        }
        #endregion
    }
}

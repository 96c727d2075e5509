using System;
using System.Drawing;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SignIn.Entity.ChestCardDesign
{
    /// <summary>
    /// 胸卡设计的图层信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class ChestCardLayer
    {
        /// <summary>
        /// 旋转,目前都是水平的旋转
        /// </summary>
        [DataMember]
        public float Rotate { get; set; }

        /// <summary>
        /// 旋转中心点
        /// </summary>
        [DataMember]
        public Int32 RotateCenter { get; set; }

        /// <summary>
        /// 图层名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// 展示文字
        /// </summary>
        [DataMember]
        public string Text { get; set; }
        /// <summary>
        /// 文字的左侧位置
        /// </summary>
        [DataMember]
        public double Left
        {
            get;
            set;
        }

        /// <summary>
        /// 文字的顶部位置
        /// </summary>
        [DataMember]
        public double Top
        {
            get;
            set;
        }

        /// <summary>
        /// 文字的宽度
        /// </summary>
        [DataMember]
        public double Width
        {
            get;
            set;
        }

        /// <summary>
        /// 文字的高度
        /// </summary>
        [DataMember]
        public double Height
        {
            get;
            set;
        }

        /// <summary>
        /// 文字的字体信息
        /// </summary>
        [DataMember]
        public string Font { get; set; }

        /// <summary>
        /// 文字对齐信息
        /// </summary>
        [DataMember]
        public Int32 TextAlign { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        public string ImagePath { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        [DataMember]
        public Int32 ForeColorArgb { get; set; }

        /// <summary>
        /// 是否启用拓展URL
        /// </summary>
        [DataMember]
        public bool EnableExtendUrl { get; set; }

        /// <summary>
        /// 扩展URL
        /// </summary>
        [DataMember]
        public string ExtendUrl { get; set; }

        /// <summary>
        /// Runtime-only slot for attaching an object to the layer. It is excluded from binary and
        /// JSON serialization and, having no DataMember, from the data contract too.
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public object Tag;

        /// <summary>
        /// 是否自动调整文字大小
        /// </summary>
        [DataMember]
        public bool IsAutoFontSize { get; set; }

        /// <summary>
        /// Casts TextAlign straight to System.Drawing.ContentAlignment. That enum is bit-valued
        /// (TopLeft = 1, MiddleCenter = 32, BottomRight = 1024), so TextAlign must hold one of
        /// those values.
        /// </summary>
        public ContentAlignment GetContentAlignment()
        {
            // No range check is made, so any integer converts even when it is not a defined
            // alignment.
            return (ContentAlignment)this.TextAlign;
        }

    }
}

/*
 * Describes printable card layouts. A style holds a paper size, a list of positioned fields and,
 * optionally, another style for the reverse side. Static properties build the default front and
 * back styles from fixed paper sizes. Each field turns its integer Center code into a
 * System.Drawing alignment through GetContentAlignment.
 */
using System;
using System.Drawing;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SignIn.Entity
{
    [Serializable]
    public class ChestCardStyle
    {
        public ChestCardStyle()
        {
            
        }

        /// <summary>
        /// 卡片字段列表
        /// </summary>
        public IList<CardStyleField> Fields { get; set; }

        /// <summary>
        /// 打印纸张
        /// </summary>
        public CardPaper Paper { get; set; }

        /// <summary>
        /// 卡片样式反面
        /// </summary>
        public ChestCardStyle Side { get; set; }

        /// <summary>
        /// 是否为系统默认样式
        /// </summary>
        public bool IsDefaultStyle { get; set; }

        /// <summary>
        /// 默认卡片正面样式
        /// </summary>
        public static ChestCardStyle DefaultFrontCardStyle
        {
            // Returns a new instance on each read, so callers can change it freely. Side is null
            // and IsDefaultStyle is false, so HasSide is false.
            get
            {
                ChestCardStyle style = new ChestCardStyle();
                // Size holds ints, which convert implicitly to the decimal Width and Height; the
                // front style gets 75 by 110.
                style.Paper = new CardPaper
                {
                    Height = CardPaper.DefaultFrontPaperSize.Height,
                    Width = CardPaper.DefaultFrontPaperSize.Width
                };
                style.Fields = new List<CardStyleField>();
                return style;
            }
        }

        /// <summary>
        /// 默认卡片反面样式
        /// </summary>
        public static ChestCardStyle DefaultBackCardStyle
        {
            get
            {
                ChestCardStyle style = new ChestCardStyle();
                style.Paper = new CardPaper()
                {
                    Height = CardPaper.DefaultBackPaperSize.Height,
                    Width = CardPaper.DefaultBackPaperSize.Width
                };
                style.Fields = new List<CardStyleField>();
                return style;
            }
        }

        /// <summary>
        /// 是否包含反面
        /// </summary>
        public bool HasSide
        {
            get
            {
                return Side != null;
            }
        }

        /// <summary>
        /// 二维码附加URL
        /// </summary>
        [JsonIgnore]
        public string QrCodeExtendUrl
        {
            // JsonIgnore leaves this out when Json.NET serializes the style, so it is null after
            // deserializing.
            get;
            set;
        }
    }


    [Serializable]
    public class CardStyleField
    {
        /// <summary>
        /// NonSerialized makes binary serialization skip this field.
        /// </summary>
        [NonSerialized]
        public object Tag;
        /// <summary>
        /// These values are compared against Center in GetContentAlignment.
        /// </summary>
        public const int AlignmentMiddleCenter = 1;
        public const int AlignmentMiddleLeft = 0;
        public const int AlignmentMiddleRight = -1;
        public const int RotateMiddleLeft = -1;
        public const int RotateMiddleCenter = 0;
        public const int RotateMiddleRight = 1;

        public float Rotate { get; set; }//旋转
        public int RotateCenter { get; set; }

        public string Name { get; set; }
        public string Text { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Font { get; set; }
        public int Center { get; set; }
        public int ForeColorArgb { get; set; }
        public string ImagePath { get; set; }//卡片背景图片

        public System.Drawing.ContentAlignment GetContentAlignment()
        {
            System.Drawing.ContentAlignment ca = System.Drawing.ContentAlignment.MiddleLeft;
            // MiddleLeft is the fallback. Center 1 gives MiddleCenter, -1 gives MiddleRight, and 0
            // or any other value, such as 2, gives MiddleLeft.
            if (Center == CardStyleField.AlignmentMiddleCenter)
            {
                ca = System.Drawing.ContentAlignment.MiddleCenter;
            }
            else if (Center == CardStyleField.AlignmentMiddleRight)
            {
                ca = System.Drawing.ContentAlignment.MiddleRight;
            }
            return ca;
        }
    }

    [Serializable]
    public class CardPaper
    {
        /// <summary>
        /// Integer division of constants: 750 / 10 is 75 and 1100 / 10 is 110, and the back size
        /// works out to 54 by 86.
        /// </summary>
        public static readonly Size DefaultFrontPaperSize = new Size(750 / 10, 1100 / 10);
        public static readonly Size DefaultBackPaperSize = new Size(540 / 10, 860 / 10);

        /// <summary>
        /// Type starts at 0, so a new CardPaper reports DefaultSizeType until it is set to
        /// CustomSizeType.
        /// </summary>
        public const int DefaultSizeType = 0;
        public const int CustomSizeType = 1;

        /// <summary>
        /// 纸张大小类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 宽毫米
        /// </summary>
        public decimal Width { get; set; }


        /// <summary>
        /// 高毫米
        /// </summary>
        public decimal Height { get; set; }


        public string LocalBG { get; set; }

        public decimal RWidth { get; set; }
        public decimal RHeight { get; set; }
    }
}

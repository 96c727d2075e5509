using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ExpApp.GraphElement;

namespace ExpApp.Classes
{
    /// <summary>
    /// 样式信息类
    /// </summary>
    public class ScreenStyle
    {
        /// <summary>
        /// 默认背景图片名
        /// </summary>
        public const string DefaultBackgroundImageName = "bg.jpg";

        /// <summary>
        /// 默认背景色ARGB值
        /// </summary>
        public const int DefaultBackgroundColorArgb = -16743734;

        /// <summary>
        /// 默认背景色
        /// </summary>
        public static readonly Color DefaultBackColor = Color.FromArgb(0,131,201);

        /// <summary>
        /// 样式名称
        /// </summary>
        public string StyleName { get; set; }

        /// <summary>
        /// 车站站场图宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 车站站场图高度
        /// </summary>
        public int Heigth { get; set; }

        /// <summary>
        /// 界面类型
        /// </summary>
        public ScreenTypes ScreenType { get; set; }

        /// <summary>
        /// 背景颜色ARGB
        /// </summary>
        public int BackgroundColorArgb { get; set; }

        /// <summary>
        /// 背景图片名称
        /// </summary>
        public string BackgroundImageName { get; set; }

        /// <summary>
        /// 组态图元
        /// </summary>
        public List<GeBase> StyleItems { get; set; }

        /// <summary>
        /// 为空或者默认
        /// </summary>
        public bool IsEmpty
        {
            get {
                // A style counts as empty only with no colour, no image name and no items. A null
                // list and an empty list are treated alike.
                if ((BackgroundColorArgb == 0 || Color.FromArgb(BackgroundColorArgb).IsEmpty)
                    && string.IsNullOrEmpty(BackgroundImageName))
                {
                    return StyleItems == null || !(StyleItems.Count > 0);
                }
                return false;
            }
         }

        /// <summary>
        /// 样式配置信息与当前对象是否相同
        /// </summary>
        /// <param name="style">要比较的实例</param>
        /// <returns></returns>
        public bool EqualsTo(ScreenStyle style)
        {
            if (style == null) return false;

            // Width and Heigth are not part of this comparison.
            return BackgroundImageName == style.BackgroundImageName &&
                   BackgroundColorArgb == style.BackgroundColorArgb &&
                   StyleName == style.StyleName && 
                   ScreenType == style.ScreenType &&
                   EqualsDetailsTo(style);

        }

        /// <summary>
        /// 比较样式详情是否相同
        /// </summary>
        /// <param name="style">要比较的对象实例</param>
        /// <returns>是否相同</returns>
        public bool EqualsDetailsTo(ScreenStyle style)
        {
            // If exactly one item list is null the styles are unequal; two null lists are equal.
            if (style == null) return false;
            if (style.StyleItems == null || StyleItems == null)
            {
                return style.StyleItems == StyleItems;
            }

            return EqualsDetails(StyleItems, style.StyleItems);
        }

        /// <summary>
        /// 比较两个对象内部成员相同则返回true
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool EqualsDetails(List<GeBase> obj1, List<GeBase> obj2)
        {
            // Check the counts first so the paired walk below stays inside both lists.
            var result = obj1.Count.Equals(obj2.Count);
            if (!result) return false;
            // Both lists are sorted in place, so the callers' lists are reordered. Sorting lets
            // items in a different order pair up by position.
            obj1.Sort(new GeBaseComparer());
            obj2.Sort(new GeBaseComparer());
            for (var i = 0; i < obj1.Count; i++)
            {
                // Once a pair differs, && skips the remaining Compare calls.
                result = result && obj1[i].Compare(obj2[i]);
            }
            return result;
        }

        /// <summary>
        /// 创建一个新的默认屏幕样式信息实体
        /// </summary>
        /// <returns>样式实例</returns>
        public static ScreenStyle GetNewDefaultScreenStyle()
        {
            // Width, Heigth and StyleItems stay at 0, 0 and null. Because the image name is set,
            // IsEmpty is false.
            return new ScreenStyle { BackgroundImageName = DefaultBackgroundImageName, BackgroundColorArgb = DefaultBackgroundColorArgb };
        }

    }
}

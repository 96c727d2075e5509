/*
 * Describes which sides of a box have a border as bit flags, each with a Chinese Description
 * label, so sides combine with bitwise OR.
 */
using System;
using System.ComponentModel;

namespace SignIn.Common.Enums
{
    [Flags]
    public enum BorderType
    {
        [Description("没有边框")]
        None = 0,
        [Description("有左边框")]
        Left = 0x01,
        [Description("有上边框")]
        Top = 0x02,
        [Description("有右边框")]
        Right = 0x04,
        [Description("有下边框")]
        Bottom = 0x08,

        // Names other parts use for the values above.
        TopBottom = Top | Bottom,
        /// <summary>
        /// All is 0x0F (15) and TopBottom is 0x0A (10), so a HasFlag(Top) test is true for both.
        /// </summary>
        All = Left | Top | Right | Bottom,
    }
}

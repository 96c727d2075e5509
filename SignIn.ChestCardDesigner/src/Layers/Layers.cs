/*
 * Declares the layer kinds and the rotation angles, in degrees, that a layer can take.
 */
using Newtonsoft.Json;
using SignIn.Common.Extensions;
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.ChestCardDesigner.Properties;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.Resource;

namespace SignIn.ChestCardDesigner.Layers
{
    /// <summary>
    /// 图层类型
    /// </summary>
    public enum LayerType
    {
        /// <summary>
        /// 方型图层
        /// </summary>
        Rectange = 0,

        /// <summary>
        /// 文本图层
        /// </summary>
        Text = 1
    }

    /// <summary>
    /// Each member's value is its angle in degrees, so casting to int yields the angle used for
    /// rotation; None and Angle360 both leave the layer visually unturned.
    /// </summary>
    public enum RotationAngleType
    {
        None = 0,

        Angle90 = 90,

        Angle180 = 180,

        Angle270 = 270,

        Angle360 = 360
    }
}

/*
 * Defines custom single-screen types, each tagged with the base ExtScreenType it maps to, an
 * attach type and a display description.
 */
using SignIn.Framework.CustomAttributes;
using System.ComponentModel;

namespace SignIn.Framework.ExtScreen
{
    public enum CustomeAttachType
    {
        None = 0,
        WingGate = 4,
    }
    /// <summary>
    /// 自定义的单体屏幕类型
    /// </summary>
    public enum CustomExtScreenType
    {
        None = 0,
        /// <summary>
        /// The numeric values 41 to 43 sit apart from ExtScreenType's own values, 0 to 4.
        /// </summary>
        [AttachScreenType(ExtScreenType.SingleSignOne, CustomeAttachType.WingGate), Description("三体人像闸机")]
        SingleSignOne_IPad = 41,

        [AttachScreenType(ExtScreenType.SingleSignOne, CustomeAttachType.None), Description("单来宾人脸广告机显示屏")]
        CabinetsSingleFace=42,

        [AttachScreenType(ExtScreenType.SingleSignOne, CustomeAttachType.None), Description("多来宾人脸广告机显示屏")]
        CabinetsMultiFace = 43,
    }
}

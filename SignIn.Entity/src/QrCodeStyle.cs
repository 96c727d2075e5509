/*
 * Holds the settings used to produce QR code images. These include which CLEventUserJoinField
 * values name the file and supply the top and bottom titles, along with the title fonts and
 * colours. It also holds the barcode, logo and sign-in-only flags, the image count and size, the
 * page margins, the layout type and an optional extension URL. The class has no behavior; every
 * value is set and read by its users.
 */
using System.Drawing;

namespace SignIn.Entity
{
    public class QrCodeStyle
    {
        public bool IsRegistered { get; set; }
        public CLEventUserJoinField FileNameFristField { get; set; }
        public CLEventUserJoinField FileNameSecondField { get; set; }
        public CLEventUserJoinField QrCodeTopTitleField { get; set; }

        public Font QrCodeTopTitleFont { get; set; }

        public Color QrCodeTopTitleForeColor { get; set; }

        public CLEventUserJoinField QrCodeBottomTitleField { get; set; }

        public Font QrCodeBottomTitleFont { get; set; }

        public Color QrCodeBottomTitleForeColor { get; set; }

        public int Count { get; set; }

        public bool IsOnlyUseSignIn { get; set; }

        public bool IsShowBarCode { get; set; }

        public bool HasLogo { get; set; }

        /// <summary>
        /// 二维码LOGO图片路径
        /// </summary>
        public string QrCodeLogoFileName { get; set; }

        /// <summary>
        /// 二维码尺寸，目前表示比例
        /// </summary>
        public decimal ImageSize { get; set; }

        public decimal PageTop { get; set; }
        public decimal PageBottom { get; set; }
        public decimal PageLeft { get; set; }
        public decimal PageRight { get; set; }

        /// <summary>
        /// 每页布局类型
        /// </summary>
        public int LayoutType { get; set; }

        public bool EnableQrCodeExtend { get; set; }
        public string QrCodeExtendUrl { get; set; }
    }
}

// FrmViewQrCode: the sample view UcConfigQrCode opens (missing in the first commit), in its plainest form: the QR code
// of a sample join drawn with the chosen style (the anonymous code alone for anonymous codes).
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System.Drawing;
using static SignIn.Framework.Builtin;

namespace SignIn.Components.UserRegion.JoinListRegion.ExportOrPrintQrCode
{
    public class FrmViewQrCode : FrmViewImage
    {
        public FrmViewQrCode(QrCodeStyle style) : base(CreateSample(style))
        {
            Text = SR.GetResource("查看示例");
        }

        private static Image CreateSample(QrCodeStyle style)
        {
            ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out var logo);
            if (!style.IsRegistered)
            {
                return BarcodeHelper.CreateNotRegisterQrCodeImage(DefaultValueConstants.DefaultSignInCode, style, style.HasLogo ? logo : null);
            }
            var sample = new CLEventUserJoin { RealName = SR.GetResource("姓名"), Mobile = SR.GetResource("手机"), SignInCode = DefaultValueConstants.DefaultSignInCode };
            return BarcodeHelper.CreateQrCodeImage(sample, style, style.HasLogo ? logo : null);
        }
    }
}

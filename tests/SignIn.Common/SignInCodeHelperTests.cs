/*
 * Draws sign-in codes with SignInCodeHelper and reads them back with a ZXing reader limited to one
 * format, so each test shows the drawing scans as the intended symbology with the same text. A
 * code drawn without padding is first placed on a white margin so the reader can find it.
 */
using System.Drawing;
using SignIn.Common;
using Xunit;
using ZXing;
using ZXing.Common;

namespace SignIn.Tests.Common
{
    public class SignInCodeHelperTests
    {
        /// <summary>
        /// With AutoRotate off and a single possible format, text comes back only when the image
        /// holds that exact format; otherwise the result is null.
        /// </summary>
        private static string Decode(Bitmap bitmap, BarcodeFormat format)
        {
            var reader = new BarcodeReader
            {
                AutoRotate = false,
                Options = new DecodingOptions { PossibleFormats = new[] { format }, TryHarder = true }
            };
            var result = reader.Decode(bitmap);
            return result == null ? null : result.Text;
        }

        /// <summary>The code on white paper, as a scanner sees it.</summary>
        private static Bitmap OnWhite(Bitmap code, int border)
        {
            // The page grows by the border on every side. For example, a 150 px code with a border
            // of 20 gives a 190×190 page with the code drawn at (20, 20).
            var page = new Bitmap(code.Width + 2 * border, code.Height + 2 * border);
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                g.DrawImage(code, border, border, code.Width, code.Height);
            }
            return page;
        }

        [Fact]
        public void QrCodeReadsBackAsTheSignInCode()
        {
            using (var bitmap = SignInCodeHelper.GetSignInCode("QD20240601-0042", 1))
            {
                Assert.Equal("QD20240601-0042", Decode(bitmap, BarcodeFormat.QR_CODE));
            }
        }

        [Fact]
        public void BarcodeTypeTwoIsCode39()
        {
            using (var bitmap = SignInCodeHelper.GetSignInCode("A12345", 2))
            {
                Assert.Equal("A12345", Decode(bitmap, BarcodeFormat.CODE_39));
            }
        }

        [Fact]
        public void QrCodeWithoutPaddingIsScaledToTheSizeAndEndsWithNewLine()
        {
            using (var bitmap = SignInCodeHelper.CreateQRCode("8866", 150, false))
            using (var page = OnWhite(bitmap, 20))
            {
                Assert.Equal(new Size(150, 150), bitmap.Size);
                Assert.Equal("8866\n", Decode(page, BarcodeFormat.QR_CODE));
            }
        }
    }
}

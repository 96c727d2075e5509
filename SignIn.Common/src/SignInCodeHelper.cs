/*
 * Renders sign-in codes to bitmaps with the com.google.zxing library. GetSignInCode draws a Code
 * 39 barcode when codeType is 2 and a QR code otherwise, while CreateQRCode draws a QR code of a
 * requested pixel size. Each path encodes into a ByteMatrix and copies it with SetPixel, painting
 * cells whose get_Renamed value is -1 white and all others black. CreateQRCode can encode at three
 * times the size, scale down, and dispose the intermediate bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SignIn.Common
{
    public static class SignInCodeHelper
    {
        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Bitmap GetSignInCode(string code,int codeType)
        {

            // Code 39 is requested at 320 by 60, and the bitmap takes the matrix's own width and
            // height.
            if (codeType == 2)
            {
                //导入条形码类库
                com.google.zxing.oned.UPCEANWriter vCode39Write = new com.google.zxing.oned.Code39Writer();
                //直接保存成图片
                    com.google.zxing.common.ByteMatrix vByteMatrix = vCode39Write.encode(code, com.google.zxing.BarcodeFormat.CODE_39, 320, 60, null);
                    Bitmap vImage;
                    vImage = new Bitmap(vByteMatrix.Width, vByteMatrix.Height);
                    for (int vHeight = 0; vHeight < vByteMatrix.Height; vHeight++)
                    {
                        for (int vWidth = 0; vWidth < vByteMatrix.Width; vWidth++)
                        {
                            vImage.SetPixel(vWidth, vHeight, vByteMatrix.get_Renamed(vWidth, vHeight) == -1 ? Color.White : Color.Black);
                        }
                    }
                    return vImage;
            }

            // A null or empty code becomes a single newline, since formatting null gives an empty
            // string, so the QR writer receives non-empty text.
            if (string.IsNullOrEmpty(code)) 
            {
                code = string.Format("{0}\n", code);
            }

            var writer = new com.google.zxing.qrcode.QRCodeWriter();
            // QR requested at 260 by 260; the bitmap again follows the matrix's own dimensions.
            com.google.zxing.common.ByteMatrix byteMatrix = writer.encode(code, com.google.zxing.BarcodeFormat.QR_CODE, 260, 260, null);
            var vImage1 = new Bitmap(byteMatrix.Width, byteMatrix.Height);
            for (int vHeight = 0; vHeight < vImage1.Height; vHeight++)
            {
                for (int vWidth = 0; vWidth < vImage1.Width; vWidth++)
                {
                    vImage1.SetPixel(vWidth, vHeight, byteMatrix.get_Renamed(vWidth, vHeight) == -1 ? Color.White : Color.Black);
                }
            }
            return vImage1;
        }

        public static Bitmap CreateQRCode(string code, int size, bool autoPadding)
        {
            com.google.zxing.qrcode.QRCodeWriter writer = new com.google.zxing.qrcode.QRCodeWriter();

            //获取到QR码的像素点
            com.google.zxing.common.ByteMatrix byteMatrix;
            // A newline is always appended to code. With autoPadding, the matrix is requested at
            // size by size; without it, at three times size, to be scaled down below if wider than
            // size.
            if (autoPadding)
                byteMatrix = writer.encode(code + "\n", com.google.zxing.BarcodeFormat.QR_CODE, size, size, null, autoPadding);
            else
                byteMatrix = writer.encode(code + "\n", com.google.zxing.BarcodeFormat.QR_CODE, size * 3, size * 3, null, autoPadding);
            Bitmap tempBmp = new Bitmap(byteMatrix.Width, byteMatrix.Height);
            for (int vHeight = 0; vHeight < byteMatrix.Height; vHeight++)
            {
                for (int vWidth = 0; vWidth < byteMatrix.Width; vWidth++)
                {
                    tempBmp.SetPixel(vWidth, vHeight, byteMatrix.get_Renamed(vWidth, vHeight) == -1 ? Color.White : Color.Black);
                }
            }
            // A matrix no wider than size is returned unscaled, so the result can be smaller than
            // size.
            if (byteMatrix.Width <= size)
                return tempBmp;

            try
            {
                // White fill, then bicubic scaling of the whole matrix into size by size. For
                // example, size 100 without padding encodes at 300 by 300 and draws it at one
                // third. The finally block disposes tempBmp whether or not drawing succeeds.
                Bitmap qrBmp = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(qrBmp))
                {
                    g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, size, size));
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(tempBmp, 0, 0, size, size);
                }
                return qrBmp;
            }
            finally
            {
                tempBmp.Dispose();
            }
        }
    }
}

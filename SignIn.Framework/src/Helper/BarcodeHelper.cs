/*
 * Renders sign-in codes as bitmaps with ZXing and places them on ticket and export images.
 * CreateQRCode and Create39Code convert a ZXing bit matrix into a black-and-white Bitmap one pixel
 * at a time. Every other method builds on these two: it encodes either a MECARD contact string
 * from GetCardCode or a raw sign-in code, then draws titles, a logo or event text around the
 * result with GDI+. Mobile numbers are masked in the card text and in title bands according to the
 * user, client and spot settings read from ApplicationFramework. The ticket methods draw onto the
 * template they are given and return that same instance, while the export methods allocate new
 * bitmaps.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;

namespace SignIn.Framework.Helper {
    public class BarcodeHelper {

        #region "二维码图标"

        /// <summary>
        /// Height in pixels of a title band. CreateQrCodeImage always uses it for both bands;
        /// CreateBarcodeImage uses it only when the style has no font for that band.
        /// </summary>
        private const int ExprotDefaultTitleHeigth = 50;

        /// <summary>
        /// Picks the symbology by type: 0 gives a square QR code whose side is height (width is
        /// ignored), and any other value gives a Code 39 barcode sized width by height.
        /// </summary>
        public static Bitmap CreateCode(string code, int type, int width, int height) {

            // A null or empty code is replaced with a fixed literal, so the encoders always
            // receive some content.
            if (string.IsNullOrEmpty(code)) {
                code = "123456";
            }

            if (type == 0) {
                return BarcodeHelper.CreateQRCode(code, height);
            } else {
                return BarcodeHelper.Create39Code(code, width, height);
            }
        }

        /// <summary>
        /// Takes the non-padded path, which encodes at three times the size and then scales down to
        /// size.
        /// </summary>
        public static Bitmap CreateQRCode(string code, int size) {
            return BarcodeHelper.CreateQRCode(code, size, false);
        }

        /// <summary>
        /// 创建二维码
        /// </summary>
        /// <param name="code">code</param>
        /// <param name="size">size</param>
        /// <param name="autoPadding">autoPadding</param>
        /// <returns></returns>
        public static Bitmap CreateQRCode(string code, int size, bool autoPadding) {
            com.google.zxing.qrcode.QRCodeWriter qw = new com.google.zxing.qrcode.QRCodeWriter();
            com.google.zxing.common.ByteMatrix m;

            // Error correction level H makes the symbol tolerate the most damage;
            // CreateQrCodeImage relies on this when it covers the centre with a logo.
            Hashtable ht = new Hashtable();
            ht.Add(com.google.zxing.EncodeHintType.ERROR_CORRECTION, com.google.zxing.qrcode.decoder.ErrorCorrectionLevel.H);

            // With autoPadding the matrix is requested at the final size. Without it, the matrix
            // is requested at triple size (780 by 780 for size 260) and shrunk to size below.
            if (autoPadding) {
                m = qw.encode(code, com.google.zxing.BarcodeFormat.QR_CODE, size, size, ht, autoPadding);
            } else {
                m = qw.encode(code, com.google.zxing.BarcodeFormat.QR_CODE, size * 3, size * 3, ht, autoPadding);
            }

            Bitmap bmp = new Bitmap(m.Width, m.Height);
            for (int y = 0; y < m.Height; y++) {
                for (int x = 0; x < m.Width; x++) {
                    // A matrix cell value of -1 becomes a white pixel; any other value becomes
                    // black.
                    bmp.SetPixel(x, y, m.get_Renamed(x, y) == -1 ? Color.White : Color.Black);
                }
            }

            // The matrix is resampled only when it is wider than size. A matrix of size or smaller
            // is returned at its own dimensions, so the result is not always exactly size by size.
            if (m.Width > size) {
                Bitmap scaledBmp = new Bitmap(size, size);
                Graphics scaledGraphics = Graphics.FromImage(scaledBmp);
                // White is painted first, so any area the scaled image leaves uncovered stays
                // white instead of transparent.
                scaledGraphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, size, size));
                scaledGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                scaledGraphics.DrawImage(bmp, 0, 0, size, size);

                return scaledBmp;
            } else {
                return bmp;
            }
        }

        /// <summary>
        /// 创建一维码
        /// </summary>
        /// <param name="code">code</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <returns></returns>
        public static Bitmap Create39Code(string code, int width, int height) {
            com.google.zxing.oned.Code39Writer wr = new com.google.zxing.oned.Code39Writer();
            com.google.zxing.common.ByteMatrix m;

            Hashtable ht = new Hashtable();
            // The hint table is built the same way as for QR codes and is passed to the Code 39
            // writer with the requested width and height.
            ht.Add(com.google.zxing.EncodeHintType.ERROR_CORRECTION, com.google.zxing.qrcode.decoder.ErrorCorrectionLevel.H);

            m = wr.encode(code, com.google.zxing.BarcodeFormat.CODE_39, width, height, ht);

            // Pixels are converted with the same rule as CreateQRCode, and the bitmap is returned
            // at the matrix's own size without rescaling.
            Bitmap bmp = new Bitmap(m.Width, m.Height);
            for (int y = 0; y < m.Height; y++) {
                for (int x = 0; x < m.Width; x++) {
                    bmp.SetPixel(x, y, m.get_Renamed(x, y) == -1 ? Color.White : Color.Black);
                }
            }

            return bmp;
        }

        public static Bitmap CreateCardCode(CLEventUserJoin user, int width, int height) {
            // The QR side is taken from height; width is not used.
            string code = GetCardCode(user);
            return CreateQRCode(code, height);
        }

        private static string GetCardCode(CLEventUserJoin join) {
            var mobile = join.Mobile ?? "";

            // The mobile is masked with SpecHandleMobile when the current user may not see full
            // numbers, or when a partial client runs at a spot set to hide the middle four digits.
            // An empty mobile is left as it is.
            if (!string.IsNullOrEmpty(mobile)) {
                if (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                    (ApplicationFramework.CurrentParameter.IsPartialClient &&
                     ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4)) {
                    mobile = SignIn.Common.Security.SpecHandleMobile(mobile);
                }
            }

            var realname = join.RealName ?? "";
            var company = join.Company ?? "";
            var post = join.PosStatusEx ?? "";
            var address = join.Address ?? "";
            var email = join.Email ?? "";
            var signin = join.SignInCode ?? "";

            mobile = mobile ?? "";

            // When a field authorizer is set, each value goes through GetShowValue under its field
            // name. This happens after the masking above, so the authorizer receives the already
            // masked mobile.
            if (ApplicationFramework.EventFieldAuthorizer != null) {
                realname = ApplicationFramework.EventFieldAuthorizer.GetShowValue("RealName", realname);
                mobile = ApplicationFramework.EventFieldAuthorizer.GetShowValue("Mobile", mobile);
                company = ApplicationFramework.EventFieldAuthorizer.GetShowValue("Company", company);
                post = ApplicationFramework.EventFieldAuthorizer.GetShowValue("PosStatusEx", post);
                address = ApplicationFramework.EventFieldAuthorizer.GetShowValue("Address", address);
                email = ApplicationFramework.EventFieldAuthorizer.GetShowValue("Email", email);
                signin = ApplicationFramework.EventFieldAuthorizer.GetShowValue("SignInCode", signin);
            }

            // Builds a MECARD contact string in this order: name, organization, title, phone,
            // address, email, and the sign-in code as the note. Each value is trimmed, and the
            // string ends with the double semicolon the format requires.
            return string.Format("MECARD:N:{0};ORG:{2};TIL:{3};TEL:{4};ADR:{5};EMAIL:{6};NOTE:{7};;",
                realname.Trim(),
                "",
                company.Trim(),
                post.Trim(),
                mobile.Trim(),
                address.Trim(),
                email.Trim(),
                signin.Trim());
        }

        public static Bitmap CreateCardCode(CLEventUserJoin user, int width, int height, bool autoPadding) {
            string code = GetCardCode(user);
            // Same as the three-argument overload, but passes autoPadding through to CreateQRCode.
            return CreateQRCode(code, height, autoPadding);
        }

        #endregion

        #region "二维码图片"

        /// <summary>
        /// 创建邮件門票
        /// </summary>
        /// <param name="bg">模板</param>
        /// <param name="e">活动实体</param>
        /// <param name="code">签到码</param>
        /// <param name="name">姓名</param>
        /// <returns></returns>
        public static Image CreateMailTicket(Image bg, CLEvent e, string code, string name) {
            // Draws directly onto bg, which is changed in place and returned. The layout assumes a
            // template with room for a 260 pixel code on the left and a 380 pixel text column
            // starting at x 300.
            Graphics g = Graphics.FromImage(bg);

            //二维码
            Bitmap bCode = CreateQRCode(code, 260);
            g.DrawImage(bCode, 20, 20);  //二维码
            // The QR bitmap is disposed as soon as it is drawn, because only its copy on bg is
            // needed.
            bCode.Dispose();
            g.DrawRectangle(new Pen(Color.Beige, 1), 20, 20, 260, 260); //二维码边框

            //活动标题
            g.DrawString(e.Title + " 参会门票",
                new Font("微软雅黑", 16, FontStyle.Bold),
                           new SolidBrush(Color.Black),
                           new RectangleF(300, 25, 380, 60));
            //活动日期
            g.DrawString(e.DateString(),
                new Font("微软雅黑", 12, FontStyle.Regular),
                           new SolidBrush(Color.Black),
                           new RectangleF(300, 90, 380, 30));
            //活动地点
            g.DrawString(e.Address,
               new Font("微软雅黑", 12, FontStyle.Regular),
                          new SolidBrush(Color.Black),
                          new RectangleF(300, 120, 380, 50));

            //参会人
            string attendeeLine = SR.GetResource("参会人：") + name + "  签到码：" + code;
            Font f = new Font("微软雅黑", 12);
            // The attendee line is measured so its box can grow in 30 pixel steps. For example, a
            // measured width of 800 gives ceil(800 / 380) = 3, so the height becomes 90.
            SizeF lineSize = g.MeasureString(attendeeLine, f);
            float w = 380;
            float h = 30;
            float height = h;
            if (lineSize.Width > w) {
                height = height * (float)Math.Ceiling(lineSize.Width / w);
            }

            g.DrawString(attendeeLine, f,
                           new SolidBrush(Color.Black),
                           new RectangleF(300, 180, w, height));

            //一维码
            bCode = Create39Code(code, 280, 60);
            // The barcode moves down by the extra height of the attendee box. A single line keeps
            // it at y 220; three lines put it at 220 + 90 - 30 = 280.
            g.DrawImage(bCode, 300, 220 + height - h);
            bCode.Dispose();

            g.Dispose();

            return bg;
        }

        /// <summary>
        /// 创建短信門票
        /// </summary>
        /// <param name="bg">模板</param>
        /// <param name="e">活动实体</param>
        /// <param name="code">签到码</param>
        /// <param name="name">姓名</param>
        /// <returns></returns>
        public static Image CreateSmsTicket(Image bg, CLEvent e, string code, string name) {
            // A single-column layout about 280 pixels wide, running from top to bottom: title, QR
            // code, date, address, separator line, name, sign-in code, then barcode.
            Graphics g = Graphics.FromImage(bg);

            //活动标题  
            StringFormat gformat = new StringFormat();
            // The title is centred both horizontally and vertically inside its 280 by 60 box.
            gformat.Alignment = StringAlignment.Center;
            gformat.LineAlignment = StringAlignment.Center;

            g.DrawString(e.Title + " 参会门票",
                new Font("微软雅黑", 14, FontStyle.Bold),
                           new SolidBrush(Color.Black),
                           new RectangleF(10, 30, 280, 60), gformat);

            // This QR code uses autoPadding, unlike the mail ticket.
            Bitmap bCode = CreateQRCode(code, 260, true);
            g.DrawImage(bCode, 20, 90);
            bCode.Dispose();
            g.DrawRectangle(new Pen(Color.Beige, 1), 20, 90, 260, 260);

            //活动日期
            g.DrawString(e.DateString(),
                new Font("微软雅黑", 12, FontStyle.Regular),
                           new SolidBrush(Color.Black),
                           new RectangleF(20, 380, 260, 30));
            //活动地点
            g.DrawString(e.Address,
               new Font("微软雅黑", 12, FontStyle.Regular),
                          new SolidBrush(Color.Black),
                          new RectangleF(20, 420, 260, 30));

            // A thin separator line divides the event details from the attendee details.
            g.DrawLine(new Pen(Color.Beige, 1), 20, 465, 280, 465);

            //参会人
            g.DrawString(SR.GetResource("参会人：") + name,
                new Font("微软雅黑", 12, FontStyle.Bold),
                           new SolidBrush(Color.Black),
                           new RectangleF(20, 480, 260, 30));

            g.DrawString(SR.GetResource("签到码：") + code,
                new Font("微软雅黑", 12, FontStyle.Bold),
                           new SolidBrush(Color.Black),
                           new RectangleF(20, 510, 260, 30));


            //一维码
            bCode = Create39Code(code, 280, 60);
            // The barcode starts at y 560, so the template must be at least about 620 pixels tall
            // to show it whole; GDI+ clips anything drawn outside the image.
            g.DrawImage(bCode, 10, 560);
            bCode.Dispose();

            g.Dispose();

            return bg;
        }

        /// <summary>
        /// 創建簽到碼圖片
        /// </summary>
        /// <param name="join">人員資料</param>
        /// <param name="style">二维码样式</param>
        /// <param name="width">寬度</param>
        /// <param name="height">高度</param>
        /// <returns></returns>
        public static Image CreateBarcodeImage(CLEventUserJoin join, QrCodeStyle style, int width, int height) {

            // Despite its name, this method draws a Code 39 barcode of the sign-in code. Optional
            // title bands are added above and below it, and the output grows by their heights.
            var realHeight = height;
            var realWidth = width;

            // A band's height is its font height plus 10, or ExprotDefaultTitleHeigth when the
            // font is null.
            var heightTop = style.QrCodeTopTitleFont != null ? style.QrCodeTopTitleFont.Height + 10 : ExprotDefaultTitleHeigth;

            var heighBottom = style.QrCodeBottomTitleFont != null ? style.QrCodeBottomTitleFont.Height + 10 : ExprotDefaultTitleHeigth;

            // Only bands whose field is set add to the height. For example, height 60 with a top
            // font of height 20 and no bottom field gives realHeight 90.
            if (style.QrCodeTopTitleField != null) {
                realHeight = realHeight + heightTop;
            }

            if (style.QrCodeBottomTitleField != null) {
                realHeight = realHeight + heighBottom;
            }

            // When join is null, a default sign-in code is encoded, so a preview can be drawn
            // without a real attendee.
            var createFactory = Create39Code(join == null ? Builtin.DefaultValueConstants.DefaultSignInCode : join.SignInCode, width, height);

            // With no title field, the bare barcode is returned and no composite is built.
            if (style.QrCodeTopTitleField != null || style.QrCodeBottomTitleField != null) {

                var realImage = new Bitmap(realWidth, realHeight);
                using (Graphics g = Graphics.FromImage(realImage)) {
                    g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, realWidth, realHeight));

                    var formatCenter = new StringFormat();
                    formatCenter.Alignment = StringAlignment.Center;
                    formatCenter.LineAlignment = StringAlignment.Near;

                    if (style.QrCodeTopTitleField != null) {
                        // Top text is aligned to the bottom of its band and bottom text to the top
                        // of its band, so both sit next to the barcode.
                        formatCenter.LineAlignment = StringAlignment.Far;
                        // With no join, the field's DisplayName is shown instead of a value. A
                        // null value becomes an empty string, and an empty value skips drawing.
                        object showValue =  (join == null ? style.QrCodeTopTitleField.DisplayName : join.GetEventJoinFieldValue(style.QrCodeTopTitleField, true)) ?? "";

                        if (!string.IsNullOrEmpty(showValue.ToString())) {
                            var field = style.QrCodeTopTitleField;
                            // Only the Mobile and Mobile2 fields are masked, under the same
                            // conditions as in GetCardCode.
                            if (field.FieldName == "Mobile" || field.FieldName == "Mobile2") {
                                if (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                                    (ApplicationFramework.CurrentParameter.IsPartialClient &&
                                     ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4)) {
                                    showValue = SignIn.Common.Security.SpecHandleMobile(showValue + "");
                                }
                            }

                            g.DrawString(showValue.ToString(),
                                    style.QrCodeTopTitleFont,
                                    new SolidBrush(style.QrCodeTopTitleForeColor),
                                    new RectangleF(0, 0, realWidth, heightTop),
                                    formatCenter);
                        }
                    }

                    // The barcode is placed below the top band when there is one, otherwise at the
                    // top edge.
                    g.DrawImage(createFactory, 0, style.QrCodeTopTitleField != null ? heightTop : 0);

                    if (style.QrCodeBottomTitleField != null) {
                        formatCenter.LineAlignment = StringAlignment.Near;
                        object showValue = (join == null ? style.QrCodeBottomTitleField.DisplayName : join.GetEventJoinFieldValue(style.QrCodeBottomTitleField, true)) ?? "";

                        if (!string.IsNullOrEmpty(showValue.ToString())) {
                            var field = style.QrCodeBottomTitleField;
                            if (field.FieldName == "Mobile" || field.FieldName == "Mobile2") {
                                if (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                                    (ApplicationFramework.CurrentParameter.IsPartialClient &&
                                     ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4)) {
                                    showValue = SignIn.Common.Security.SpecHandleMobile(showValue + "");
                                }
                            }

                            g.DrawString(showValue.ToString(),
                                      style.QrCodeBottomTitleFont,
                                      new SolidBrush(style.QrCodeBottomTitleForeColor),
                                      new RectangleF(0, realHeight - heighBottom, realWidth, heighBottom),
                                      formatCenter);
                        }
                    }
                }
                return realImage;
            }
            return createFactory;
        }

        /// <summary>
        /// 創建签到码二维码圖片
        /// </summary>
        /// <param name="join">人員資料</param>
        /// <param name="style">二维码样式</param>
        /// <param name="logo">logo</param>
        /// <returns></returns>
        public static Bitmap CreateQrCodeImage(CLEventUserJoin join, QrCodeStyle style, Image logo = null) {
            // The QR side is ImageSize times 10, with a default used when ImageSize is zero or
            // negative. For example, ImageSize 30 gives 300 pixels.
            int size = (int)(style.ImageSize <= 0 ? Builtin.DefaultValueConstants.DefaultExportQrCodeImageSize : style.ImageSize) * 10;
            int width = size;

            // width here holds the composite's total height: size plus 50 for each title band that
            // is set.
            if (style.QrCodeTopTitleField != null) {
                width = width + ExprotDefaultTitleHeigth;
            }

            if (style.QrCodeBottomTitleField != null) {
                width = width + ExprotDefaultTitleHeigth;
            }

            Bitmap createFactory = null;

            // IsOnlyUseSignIn encodes just the sign-in code, optionally placed into the extend
            // URL. Otherwise the full MECARD card is encoded. Both use autoPadding.
            if (style.IsOnlyUseSignIn) {
                string code = join.SignInCode;
                if (style.EnableQrCodeExtend && !string.IsNullOrEmpty(style.QrCodeExtendUrl)) {
                    code = SignInInputHelper.FormatQrCodeExtendUrl(style.QrCodeExtendUrl, code);
                }

                createFactory = CreateQRCode(code, size, true);
            } else {
                createFactory = CreateCardCode(join, size, size, true);
            }

            // The logo is shrunk by GetSafeLogo and drawn at the centre of the code before any
            // titles are added. The horizontal position uses the bitmap's width and the vertical
            // position uses size.
            if (style.HasLogo && logo != null) {
                logo = GetSafeLogo(logo, size);

                using (var g = Graphics.FromImage(createFactory)) {
                    g.DrawImage(logo,
                                new Point((createFactory.Width - logo.Width) / 2, (size - logo.Height) / 2));
                }
            }

            if (style.QrCodeTopTitleField != null || style.QrCodeBottomTitleField != null) {

                // The composite is size pixels wide and width pixels tall.
                var realImage = new Bitmap(size, width);
                using (Graphics g = Graphics.FromImage(realImage)) {
                    g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, size, width));

                    var formatCenter = new StringFormat();
                    formatCenter.Alignment = StringAlignment.Center;
                    formatCenter.LineAlignment = StringAlignment.Near;
                    // Text is drawn in 48 pixel boxes inside 50 pixel bands.
                    int heigh = 48;

                    if (style.QrCodeTopTitleField != null) {
                        formatCenter.LineAlignment = StringAlignment.Far;
                        object showValue = join.GetEventJoinFieldValue(style.QrCodeTopTitleField, true) ?? "";
                        if (!string.IsNullOrEmpty(showValue.ToString())) {
                            var field = style.QrCodeTopTitleField;
                            if (field.FieldName == "Mobile" || field.FieldName == "Mobile2") {
                                if (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                                    (ApplicationFramework.CurrentParameter.IsPartialClient &&
                                     ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4)) {
                                    showValue = SignIn.Common.Security.SpecHandleMobile(showValue + "");
                                }
                            }

                            g.DrawString(showValue.ToString(),
                                    style.QrCodeTopTitleFont,
                                    new SolidBrush(style.QrCodeTopTitleForeColor),
                                    new RectangleF(0, 0, size, heigh),
                                    formatCenter);
                        }
                    }

                    // The QR code sits below the top band when there is one.
                    g.DrawImage(createFactory, 0, style.QrCodeTopTitleField != null ? ExprotDefaultTitleHeigth : 0);

                    if (style.QrCodeBottomTitleField != null) {
                        formatCenter.LineAlignment = StringAlignment.Near;
                        object showValue = join.GetEventJoinFieldValue(style.QrCodeBottomTitleField, true) ?? "";
                        if (!string.IsNullOrEmpty(showValue.ToString())) {
                            var field = style.QrCodeBottomTitleField;
                            if (field.FieldName == "Mobile" || field.FieldName == "Mobile2") {
                                if (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                                    (ApplicationFramework.CurrentParameter.IsPartialClient &&
                                     ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4)) {
                                    showValue = SignIn.Common.Security.SpecHandleMobile(showValue + "");
                                }
                            }

                            g.DrawString(showValue.ToString(),
                                      style.QrCodeBottomTitleFont,
                                      new SolidBrush(style.QrCodeBottomTitleForeColor),
                                      new RectangleF(0, width - heigh, size, heigh),
                                      formatCenter);
                        }
                    }
                }
                return realImage;
            }
            return createFactory;
        }

        /// <summary>
        /// 創建未登記签到码二维码圖片
        /// </summary>
        /// <param name="code">人員資料</param>
        /// <param name="style">二维码样式</param>
        /// <param name="logo">logo</param>
        /// <returns></returns>
        public static Image CreateNotRegisterQrCodeImage(string code, QrCodeStyle style, Image logo = null) {
            // Same sizing rule as CreateQrCodeImage. The given code is encoded as is, with no
            // title bands.
            int size = (int) (style.ImageSize <= 0 ? Builtin.DefaultValueConstants.DefaultExportQrCodeImageSize : style.ImageSize)*10;
            Bitmap createFactory = CreateQRCode(code, size, true);

            if (style.HasLogo && logo != null) {
                logo = GetSafeLogo(logo, size);

                using (var g = Graphics.FromImage(createFactory)) {
                    g.DrawImage(logo,
                                new Point((createFactory.Width - logo.Width)/2, (size - logo.Height)/2));
                }
            }

            return createFactory;
        }

        /// <summary>
        /// Fits a logo into one sixth of the QR side on a white background with a 5 pixel margin.
        /// Returns null when logo is null.
        /// </summary>
        public static Image GetSafeLogo(Image logo, int qrcodeWidth) {
            Image bmp = null;
            if (logo != null) {
                // For a 300 pixel code, the logo is 50 wide, and the height keeps the aspect
                // ratio: a 200 by 100 logo becomes 50 by 25.
                int logoWidth = qrcodeWidth/6;
                int logoHeight = (logo.Height*logoWidth)/logo.Width;
                Bitmap logoBmp = new Bitmap(logoWidth, logoHeight);
                // A logo wider than the target is drawn scaled into the inset area, for example 40
                // by 15.
                if (logo.Width > logoWidth) {
                    using (Graphics g2 = Graphics.FromImage(logoBmp)) {
                        g2.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, logoWidth, logoHeight));
                        g2.DrawImage(logo, new Rectangle(5, 5, logoWidth - 10, logoHeight - 10));
                        bmp = logoBmp;
                        g2.Dispose();
                    }
                } else {
                    // A logo that is already small has its height capped at logoWidth, so the box
                    // is never taller than it is wide.
                    logoHeight = logoHeight > logoWidth ? logoWidth : logoHeight;

                    logoBmp = new Bitmap(logoWidth, logoHeight);
                    using (Graphics g2 = Graphics.FromImage(logoBmp)) {
                        g2.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, logoWidth, logoHeight));
                        g2.DrawImage(logo, new Rectangle(5, 5, logoWidth - 10, logoHeight - 10));
                        bmp = logoBmp;
                        g2.Dispose();
                    }
                }
            }
            return bmp;
        }

        #endregion
    }
}

/*
 * Describes how the external sign-in screen looks and behaves: prompt texts with their colors and
 * fonts, timing values, and which sign-in modes are enabled. A factory supplies a complete default
 * set. The same file defines a Newtonsoft.Json converter that stores a Color as its 32-bit ARGB
 * integer and reads it back. EventScreenStyleManager converts the settings object to and from
 * JSON, and the converter only takes part where it is registered with a serializer or attribute.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using Newtonsoft.Json;

namespace SignIn.ExternalScreen.Classes
{
    /// <summary>
    /// Handles only System.Drawing.Color values, as CanConvert checks the exact type.
    /// </summary>
    public class ColorConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Color);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Works from the reader's current value; empty or missing values give Color.Empty.
            if (reader.Value == null || string.IsNullOrEmpty(reader.Value.ToString())) return Color.Empty;

            // Expects an integer token. For example, -16777216 (0xFF000000) becomes opaque black
            // through FromArgb. Any text that is not an integer gives Color.Empty.
            if (int.TryParse(reader.Value.ToString(),out var r))
            {
                return Color.FromArgb(r);
            }
            return Color.Empty;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes ToArgb, so Color.White is stored as -1 and its name is lost. Color.Empty is
            // stored as 0, and reading 0 back gives FromArgb(0), a fully transparent color that is
            // not Color.Empty.
            var color = (Color)value;
            writer.WriteValue(color.ToArgb());
        }
    }

    /// <summary>
    /// Flat settings record for the screen. Most status messages come as a text, a foreground color
    /// and a font; the input-error and mobile-repeat messages have no font here. Default values
    /// come from GetDefaultNewSystemSetting.
    /// </summary>
    [Serializable]
    public class ExternalScreenSystemSetting
    {
        /// <summary>
        /// 是否使用异步通信
        /// </summary>
        public bool IsAsyncCommunication { get; set; }

        #region 文本配置

        /// <summary>
		/// 签到成功提示信息
		/// </summary>
		public string SignInSuccessTitle { get; set; }

        /// <summary>
        /// 签到信息提示成功颜色
        /// </summary>
        public Color SignInSuccessTitleForeColor { get; set; }


        /// <summary>
        /// 签到信息提示字体
        /// </summary>
        public Font SignInSuccessTitleFont { get; set; }

        /// <summary>
        /// 重复签到提示信息
        /// </summary>
        public string SignInRepeatTitle { get; set; }

        /// <summary>
        /// 重复签到信息提示颜色
        /// </summary>
        public Color SignInRepeatTitleForeColor { get; set; }

        /// <summary>
        /// 重复签到信息提示字体
        /// </summary>
        public Font SignInRepeatTitleFont { get; set; }

        /// <summary>
        /// 未找到与会人员提示
        /// </summary>
        public string SignInNotFindJoinTitle { get; set; }

        /// <summary>
        /// 未找到与会人员提示信息颜色
        /// </summary>
        public Color SignInNotFindJoinTitleForeColor { get; set; }

        /// <summary>
        /// 未找到与会人员提示字体
        /// </summary>
        public Font SignInNotFindJoinTitleFont { get; set; }

        /// <summary>
        /// 签到码输入错误提示
        /// </summary>
        public string SignInInputErrorTitle { get; set; }

        /// <summary>
        /// 签到码输入错误提示信息颜色
        /// </summary>
        public Color SignInInputErrorTitleForeColor { get; set; }

        /// <summary>
        /// Message shown when sign-in is not allowed. The default factory gives it the same wording
        /// as the not-found message, but a darker red color.
        /// </summary>
        public string SignInNotAllowTitle { get; set; }

        /// <summary>
        /// Default is Color.FromArgb(128, 0, 0), which is shared with the mobile-repeat message.
        /// </summary>
        public Color SignInNotAllowTitleForeColor { get; set; }

        /// <summary>
        /// 不允许签到提示信息字体
        /// </summary>
        public Font SignInNotAllowTitleFont { get; set; }

        /// <summary>
        /// 手机号重复提示
        /// </summary>
        public string SignInMobileRepeatTitle { get; set; }

        /// <summary>
        /// 手机号重复提示信息颜色
        /// </summary>
        public Color SignInMobileRepeatTitleForeColor { get; set; }

        /// <summary>
        /// 自动返回间隔
        /// </summary>
        public int AutoBackIntervalSeconds { get; set; }

        /// <summary>
        /// 自动返回时间间隔
        /// </summary>
        public decimal SuccessfulWaitInterval { get; set; }

        /// <summary>
        /// 露脸提示
        /// </summary>
        public string MustHaveFaceText { get; set; }

        /// <summary>
        /// 露脸提示信息颜色
        /// </summary>
        public Color MustHaveFaceTextForeColor { get; set; }

        /// <summary>
        /// 露脸提示字体
        /// </summary>
        public Font MustHaveFaceTextFont { get; set; }

        /// <summary>
        /// 识别提示
        /// </summary>
        public string FaceIdentifyText { get; set; }

        /// <summary>
        /// 识别提示信息颜色
        /// </summary>
        public Color FaceIdentifyTextForeColor { get; set; }

        /// <summary>
        /// 识别提示字体
        /// </summary>
        public Font FaceIdentifyTextFont { get; set; }

        /// <summary>
        /// 识别最大错误次数
        /// </summary>
        public int IdentifyMaxErrorCount { get; set; }

        /// <summary>
        /// 识别错误时提示
        /// </summary>
        public string IdentifyMaxErrorText { get; set; }

        /// <summary>
        /// Computed, not stored: true when keyboard or scanner sign-in is on. WeChat and
        /// self-service face sign-in do not affect it. Newtonsoft writes this get-only value out
        /// but cannot set it on read, so it always follows the two flags.
        /// </summary>
        public bool EnableExtscreenSignIn => EnableKeyboardSignIn || EnableScanCodeSignIn;

        #region 软键盘
        /// <summary>
        /// 是否激活软键盘签到
        /// </summary>
        public bool EnableKeyboardSignIn { get; set; }

        /// <summary>
        /// 软键盘提示标题
        /// </summary>
        public string KeyboardSignInTitle { get; set; }

        /// <summary>
        /// 软键盘输入提前标题颜色
        /// </summary>
        public Color KeyboardSignInTitleForeColor { get; set; }

        /// <summary>
        /// 软键盘签到输入提示
        /// </summary>
        public string KeyboardSignInNotice { get; set; }

        /// <summary>
        /// 软键盘提示颜色
        /// </summary>
        public Color KeyboardSignInNoticeForeColor { get; set; }
        #endregion

        #region 微信签到
        /// <summary>
        /// 启用微信签到
        /// </summary>
        public bool EnableWxSignIn { get; set; }

        /// <summary>
        /// 微信扫描提示
        /// </summary>
        public string WxSignInTitle { get; set; }

        /// <summary>
        /// 微信扫描说明
        /// </summary>
        public string WxSignInNotice { get; set; }
        #endregion

        #region 扫码器扫描
        /// <summary>
        /// 扫码器签到
        /// </summary>
        public bool EnableScanCodeSignIn { get; set; }

        /// <summary>
        /// 二维码打印机提示标题
        /// </summary>
        public string ScanCodeSignInTitle { get; set; }

        /// <summary>
        /// 二维码扫印机提示标题颜色
        /// </summary>
        public Color ScanCodeSignInTitleForeColor { get; set; }

        /// <summary>
        /// 二维码扫印机签到输入提示
        /// </summary>
        public string ScanCodeSignInNotice { get; set; }

        /// <summary>
        /// 二维码打印机签到输入提示颜色
        /// </summary>
        public Color ScanCodeSignInNoticeForeColor { get; set; }
        #endregion

        /// <summary>
        /// 获取默认的系统配置
        /// </summary>
        /// <returns></returns>
        public static ExternalScreenSystemSetting GetDefaultNewSystemSetting()
        {
            // Each call creates new Font objects, so every caller gets its own disposable
            // instances. All sign-in modes start disabled. Auto-back is 8 seconds, the wait after
            // success is 2.5 seconds, and face recognition allows 5 errors. EnableFaceCutImage and
            // SingleScreenSignInCountConfigHtml are not set, so they keep false and null.
            return new ExternalScreenSystemSetting
            {
                IsAsyncCommunication = false,
                SignInSuccessTitle = "签到成功",
                SignInSuccessTitleForeColor = Color.FromArgb(67, 255, 240),
                SignInSuccessTitleFont = new Font("微软雅黑", 40, FontStyle.Bold),
                SignInRepeatTitle = "重复签到",
                SignInRepeatTitleForeColor = Color.FromArgb(255, 137, 51),
                SignInRepeatTitleFont = new Font("微软雅黑", 40, FontStyle.Bold),
                SignInNotFindJoinTitle = "没有找到用户",
                SignInNotFindJoinTitleForeColor = Color.FromArgb(255, 67, 67),
                SignInNotFindJoinTitleFont = new Font("微软雅黑", 40, FontStyle.Bold),
                SignInInputErrorTitle = "没有找到用户",
                SignInInputErrorTitleForeColor = Color.FromArgb(255, 67, 67),
                SignInNotAllowTitle = "没有找到用户",
                SignInNotAllowTitleForeColor = Color.FromArgb(128, 0, 0),
                SignInNotAllowTitleFont = new Font("微软雅黑", 40, FontStyle.Bold),
                SignInMobileRepeatTitle = "手机号重复,请输入签到码!",
                SignInMobileRepeatTitleForeColor = Color.FromArgb(128, 0, 0),
                AutoBackIntervalSeconds = 8,
                SuccessfulWaitInterval = 2.5M,
                MustHaveFaceText = "露个脸呗",
                MustHaveFaceTextForeColor = Color.White,
                MustHaveFaceTextFont = new Font("微软雅黑", 40, FontStyle.Bold),
                FaceIdentifyText = "识别中...",
                FaceIdentifyTextForeColor = Color.FromArgb(39, 197, 255),
                FaceIdentifyTextFont = new Font("微软雅黑", 40, FontStyle.Bold),
                IdentifyMaxErrorCount = 5,
                IdentifyMaxErrorText = "请联系会务组或稍后再试",
                EnableKeyboardSignIn = false,
                KeyboardSignInTitle = "请输入签到码：",
                KeyboardSignInTitleForeColor = Color.White,
                KeyboardSignInNotice =
                    "一、您有两种输入方式：\r\n    1、输入您报名的11位手机号\r\n    2、输入您收到的签到码\r\n\r\n二、如有手机号重复，请联系现场工作人员协助完成签到，或重新输入签到码进行签到。",
                KeyboardSignInNoticeForeColor = Color.White,
                EnableWxSignIn = false,
                WxSignInTitle = "请用微信扫描二维码完成签到：",
                WxSignInNotice = "",
                EnableScanCodeSignIn = false,
                ScanCodeSignInTitle = "请扫描您的电子票二维码完成签到：",
                ScanCodeSignInTitleForeColor = Color.White,
                ScanCodeSignInNotice = "请将您的电子票二维码对着微光二维码扫描器进行扫描。",
                ScanCodeSignInNoticeForeColor = Color.White,
                EnableSelfHelpFaceSignIn = false,
                FaceSignInSuccessWaitMessage = "业务处理中..."
            };
        }
        #endregion

        /// <summary>
        /// 网页样式的签到人数配置
        /// </summary>
        public string SingleScreenSignInCountConfigHtml { get; set; }

        /// <summary>
        /// 是否启用自助式面写签到
        /// </summary>
        public bool EnableSelfHelpFaceSignIn { get; set; }

        /// <summary>
        /// 面写签到时成功等待提示
        /// </summary>
        public string FaceSignInSuccessWaitMessage { get; set; }

        /// <summary>
        /// 签到时是否截图头像部分
        /// </summary>
        public bool EnableFaceCutImage { get; set; }
    }
}

/*
 * Defines the string keys that name self-service screen elements, groups them into read-only lists
 * of tool gadgets per screen and of sign-in tabs, and builds catalog items that pair those keys
 * with display names. HtmlElementTypes holds the raw constants. TemplateElements turns some of
 * them into PartElementItem and FieldElementItem entries whose display texts come from
 * SR.GetResource. Every list wraps a new List that nothing else references in a
 * ReadOnlyCollection, so callers can read entries but cannot add, remove or replace them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Entites;

namespace SignIn.SelfService.Core.Constants
{
    /// <summary>
    /// HTML元素类型
    /// </summary>
    public static class HtmlElementTypes
    {

        /// <summary>
        /// Like every const here, its value is compiled into any assembly that references it, so
        /// changing a value also requires rebuilding those callers.
        /// </summary>
        public const string ScreenView = "ScreenView";

        /// <summary>
        /// HTML标签名（HtmlGeneratorFactory 的键）
        /// </summary>
        public const string TagTemplate = "template";
        /// <summary>
        /// Tag names are lower case, unlike the element type keys below, most of which repeat their
        /// constant names.
        /// </summary>
        public const string TagImg = "img";
        public const string TagContentInfo = "contentinfo";

        /// <summary>
        /// 图片
        /// </summary>
        public const string PartImage = "GadgetImage";
        /// <summary>
        /// 图片
        /// </summary>
        public const string PartDivImage = "GadgetDivImage";

        /// <summary>
        /// 底部(备用)
        /// </summary>
        public const string PartFooter = "footer";
        
        /// <summary>
        /// 自定义字段
        /// </summary>
        public const string FieldSystem = "FieldSystem";
        /// <summary>
        /// 数据字段
        /// </summary>
        public const string FieldCustome = "FieldCustome";

        /// <summary>
        /// 系统时间
        /// </summary>
        public const string GadgetTime = "GadgetTime";
        /// <summary>
        /// 天气
        /// </summary>
        public const string GadgetWeather = "GadgetWeather";
        /// <summary>
        /// 网络状态
        /// </summary>
        public const string GadgetWlan = "GadgetWlan";
        /// <summary>
        /// 倒计时计时器
        /// </summary>
        public const string GadgetCountdown = "GadgetCountdown";
        /// <summary>
        /// 打印机剩余纸张
        /// </summary>
        public const string GadgetPaper = "GadgetPaper";
        /// <summary>
        /// 返回主页
        /// </summary>
        public const string GadgetHome = "GadgetHome";
        /// <summary>
        /// 徽章
        /// </summary>
        public const string GadgetBadge = "GadgetBadge";
        /// <summary>
        /// 注册按钮元素
        /// </summary>
        public const string GadgetRegister = "GadgetRegister";
        /// <summary>
        /// 签到按钮
        /// </summary>
        public const string GadgetSign = "GadgetSign";

        /// <summary>
        /// 人数统计
        /// </summary>
        public const string GadgetSignNum = "GadgetSignNum";
        
        /// <summary>
        /// 扫二维码选项卡
        /// </summary>
        public const string TabScanCode = "TabEWM";
        /// <summary>
        /// 输入二维码选项卡
        /// </summary>
        public const string TabInputCode = "TabInputCode";

        /// <summary>
        /// 身份证签到选项卡
        /// </summary>
        public const string TabIdCardNo = "TabID";
        /// <summary>
        /// 微信扫描签到选项卡
        /// </summary>
        public const string TabWeChat = "TabWeChat";

        /// <summary>
        /// 手环签到选项卡
        /// </summary>
        public const string TabRfid = "TabFRID";
        /// <summary>
        /// 补录选项卡
        /// </summary>
        public const string TabRegister = "TabRegister";

        /// <summary>
        /// 签到成功弹出框
        /// </summary>
        public const string ModalSignInScucess = "ModalSignInSuccess";
        /// <summary>
        /// 打印提示弹出框
        /// </summary>
        public const string ModalPrintConfirm = "ModalPrintConfirm";

        
        /// <summary>
        /// No list in this class includes this key.
        /// </summary>
        public const string TopLeftMenu = "TopLeftMenu";

        /// <summary>
        /// 所有选项卡
        /// </summary>
        public static readonly ReadOnlyCollection<string> TabParts = new ReadOnlyCollection<string>(new List<string> {
            TabScanCode, TabInputCode, TabIdCardNo,TabWeChat,TabRfid,TabRegister
        });


        /// <summary>
        /// Welcome screen gadgets are the three that every screen list starts with, GadgetTime,
        /// GadgetWeather and GadgetWlan in that order, plus GadgetSignNum.
        /// </summary>
        public static readonly ReadOnlyCollection<string> WelocomeScreenToolParts = new ReadOnlyCollection<string>(new List<string> {
            GadgetTime, GadgetWeather, GadgetWlan, GadgetSignNum
        });

        
        /// <summary>
        /// Register screen uses the shared three plus GadgetCountdown.
        /// </summary>
        public static readonly ReadOnlyCollection<string> RegisterScreenToolParts = new ReadOnlyCollection<string>(new List<string> {
            GadgetTime, GadgetWeather, GadgetWlan,GadgetCountdown
        });


        /// <summary>
        /// Standby screen has only the shared three, the smallest of these sets.
        /// </summary>
        public static readonly ReadOnlyCollection<string> StandbyScreenToolParts = new ReadOnlyCollection<string>(new List<string> {
            GadgetTime, GadgetWeather, GadgetWlan
        });

        /// <summary>
        /// This is the same instance as WelocomeScreenToolParts, not a copy. It must stay declared
        /// after that field, because static fields initialize in text order and an earlier position
        /// would leave it null.
        /// </summary>
        public static readonly ReadOnlyCollection<string> SignInMainScreenToolParts = WelocomeScreenToolParts;
        
        /// <summary>
        /// Sign-in function screen is the main sign-in set plus GadgetCountdown, so its 4 entries
        /// become 5. The print lists follow the same main-plus-countdown pattern.
        /// </summary>
        public static readonly ReadOnlyCollection<string> SingInFunctionScreenToolParts = new ReadOnlyCollection<string>(new List<string> {
            GadgetTime, GadgetWeather, GadgetWlan, GadgetSignNum, GadgetCountdown
        });

        /// <summary>
        /// Print function screen is PrintMainScreenToolParts plus GadgetCountdown, with GadgetPaper
        /// where the sign-in lists have GadgetSignNum.
        /// </summary>
        public static readonly ReadOnlyCollection<string> PrintFunctionScreenToolParts = new ReadOnlyCollection<string>(new List<string> {
            GadgetTime, GadgetWeather, GadgetWlan, GadgetPaper, GadgetCountdown
        });
        /// <summary>
        /// Print main screen uses the shared three plus GadgetPaper.
        /// </summary>
        public static readonly ReadOnlyCollection<string> PrintMainScreenToolParts = new ReadOnlyCollection<string>(new List<string> {
            GadgetTime, GadgetWeather, GadgetWlan, GadgetPaper
        });

    }


    /// <summary>
    /// Catalogs of selectable elements; each item pairs an HtmlElementTypes key with a display
    /// name. These names are resolved once, during type initialization, and kept afterwards.
    /// ToolPartItems offers six gadgets, and its countdown entry is the only one whose ItemType and
    /// ItemName differ. FunPartItems covers five of the six TabParts keys, with no TabRegister
    /// entry; its RFID label is a literal, not a resource lookup. Keys such as TabScanCode and
    /// TabRfid have string values that differ from their constant names. EventSpecFields maps
    /// Title, DateString and Address as FieldSystem items whose EditDisplayName is the braced text
    /// passed through the lookup. IsNeed is left false.
    /// </summary>
    public class  TemplateElements
    {
        /// <summary>
        /// 工具元素
        /// </summary>
        public static readonly ReadOnlyCollection<PartElementItem> ToolPartItems = new ReadOnlyCollection<PartElementItem>(new List<PartElementItem> {
            new PartElementItem{ItemType=HtmlElementTypes.GadgetTime,ItemName=HtmlElementTypes.GadgetTime,DisplayName=Framework.Resource.SR.GetResource("系统时间")},
            new PartElementItem{ItemType=HtmlElementTypes.GadgetWeather,ItemName= HtmlElementTypes.GadgetWeather, DisplayName=Framework.Resource.SR.GetResource("天气")},
            new PartElementItem{ItemType=HtmlElementTypes.GadgetWlan,ItemName= HtmlElementTypes.GadgetWlan, DisplayName=Framework.Resource.SR.GetResource("网络状态")},
            new PartElementItem{ItemType=HtmlElementTypes.GadgetSignNum,ItemName= HtmlElementTypes.GadgetSignNum, DisplayName=Framework.Resource.SR.GetResource("已签到人数")},
            new PartElementItem{ItemType=HtmlElementTypes.GadgetPaper,ItemName= HtmlElementTypes.GadgetPaper, DisplayName=Framework.Resource.SR.GetResource("打印机剩余纸张")},
            new PartElementItem{ItemType=HtmlElementTypes.FieldCustome,ItemName= HtmlElementTypes.GadgetCountdown, DisplayName=Framework.Resource.SR.GetResource("倒计时计时器")}
        });
        /// <summary>
        /// 功能按钮元素
        /// </summary>
        public static readonly ReadOnlyCollection<PartElementItem> FunPartItems = new ReadOnlyCollection<PartElementItem>(new List<PartElementItem> {
            new PartElementItem{ItemType=HtmlElementTypes.TabScanCode,ItemName=HtmlElementTypes.TabScanCode,DisplayName=Framework.Resource.SR.GetResource("扫描二维码")},
            new PartElementItem{ItemType=HtmlElementTypes.TabInputCode,ItemName= HtmlElementTypes.TabInputCode, DisplayName=Framework.Resource.SR.GetResource("输入签到码")},
            new PartElementItem{ItemType=HtmlElementTypes.TabIdCardNo,ItemName= HtmlElementTypes.TabIdCardNo, DisplayName=Framework.Resource.SR.GetResource("感应身份证")},
            new PartElementItem{ItemType=HtmlElementTypes.TabWeChat,ItemName= HtmlElementTypes.TabWeChat, DisplayName=Framework.Resource.SR.GetResource("微信扫码")},
            new PartElementItem{ItemType=HtmlElementTypes.TabRfid,ItemName= HtmlElementTypes.TabRfid, DisplayName="RFID"}
        });

        /// <summary>
        /// 打印标签专用字段
        /// </summary>
        public static readonly ReadOnlyCollection<FieldElementItem> PrintSpecFields = new ReadOnlyCollection<FieldElementItem>(new List<FieldElementItem> {
            new FieldElementItem{ItemType=HtmlElementTypes.PartDivImage,FieldName="EventUserJoinImage", DisplayName=Framework.Resource.SR.GetResource("头像")
            , EditDisplayName=Framework.Resource.SR.GetResource("{头像}")},
        });
        /// <summary>
        /// 会议信息字段
        /// </summary>
        public static readonly ReadOnlyCollection<FieldElementItem> EventSpecFields = new ReadOnlyCollection<FieldElementItem>(new List<FieldElementItem> {
            new FieldElementItem{ ItemType=HtmlElementTypes.FieldSystem, FieldName="Title", DisplayName=Framework.Resource.SR.GetResource("会议标题")
            , EditDisplayName=Framework.Resource.SR.GetResource("{会议标题}")},
            new FieldElementItem{ ItemType=HtmlElementTypes.FieldSystem, FieldName="DateString", DisplayName=Framework.Resource.SR.GetResource("会议举办时间")
            , EditDisplayName=Framework.Resource.SR.GetResource("{会议举办时间}")},
            new FieldElementItem{ ItemType=HtmlElementTypes.FieldSystem, FieldName="Address", DisplayName=Framework.Resource.SR.GetResource("会议举办地点")
            , EditDisplayName=Framework.Resource.SR.GetResource("{会议举办地点}")},
        });
    }

}

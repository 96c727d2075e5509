namespace SignIn.Controls.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SignIn.Controls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _31_hdylogo {
            get {
                object obj = ResourceManager.GetObject("_31_hdylogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _31_logo {
            get {
                object obj = ResourceManager.GetObject("_31_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap back_btn {
            get {
                object obj = ResourceManager.GetObject("back-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap back_notext_90x28 {
            get {
                object obj = ResourceManager.GetObject("back_notext_90x28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_btn_mouseover_90x28 {
            get {
                object obj = ResourceManager.GetObject("bg_btn_mouseover_90x28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_btn_mouseover_tianjialaibin {
            get {
                object obj = ResourceManager.GetObject("bg_btn_mouseover_tianjialaibin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_btn_tianjialaibin {
            get {
                object obj = ResourceManager.GetObject("bg_btn_tianjialaibin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_btn2 {
            get {
                object obj = ResourceManager.GetObject("bg_btn2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_btn2_mouseover {
            get {
                object obj = ResourceManager.GetObject("bg_btn2_mouseover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_topmenu_2 {
            get {
                object obj = ResourceManager.GetObject("bg-topmenu-2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_topmenue {
            get {
                object obj = ResourceManager.GetObject("bg_topmenue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bonus {
            get {
                object obj = ResourceManager.GetObject("bonus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bonus_hover {
            get {
                object obj = ResourceManager.GetObject("bonus_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap copiedlink {
            get {
                object obj = ResourceManager.GetObject("copiedlink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap copylink {
            get {
                object obj = ResourceManager.GetObject("copylink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap crazy {
            get {
                object obj = ResourceManager.GetObject("crazy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap crazy_hover {
            get {
                object obj = ResourceManager.GetObject("crazy-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CreateEvent_Input {
            get {
                object obj = ResourceManager.GetObject("CreateEvent_Input", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CreateJoin_Input_bg {
            get {
                object obj = ResourceManager.GetObject("CreateJoin_Input_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap danmu_close {
            get {
                object obj = ResourceManager.GetObject("danmu-close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap danmu_demo {
            get {
                object obj = ResourceManager.GetObject("danmu-demo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap danmu_open {
            get {
                object obj = ResourceManager.GetObject("danmu-open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap down_bg {
            get {
                object obj = ResourceManager.GetObject("down-bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap down_bg1 {
            get {
                object obj = ResourceManager.GetObject("down-bg1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap downarrow {
            get {
                object obj = ResourceManager.GetObject("downarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap duidui {
            get {
                object obj = ResourceManager.GetObject("duidui", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap duidui_hover {
            get {
                object obj = ResourceManager.GetObject("duidui_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_BatchPrintButton {
            get {
                object obj = ResourceManager.GetObject("EventHome_BatchPrintButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_NavButton {
            get {
                object obj = ResourceManager.GetObject("EventHome_NavButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_NavButton_over {
            get {
                object obj = ResourceManager.GetObject("EventHome_NavButton_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_NumSpotList {
            get {
                object obj = ResourceManager.GetObject("EventHome_NumSpotList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_NumSpotList_Seleted {
            get {
                object obj = ResourceManager.GetObject("EventHome_NumSpotList_Seleted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap EventHome_SplitLine1 {
            get {
                object obj = ResourceManager.GetObject("EventHome_SplitLine1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_SpotList {
            get {
                object obj = ResourceManager.GetObject("EventHome_SpotList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventHome_SpotList_Selected {
            get {
                object obj = ResourceManager.GetObject("EventHome_SpotList_Selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EventJoin_bg_btn_6_mouseover {
            get {
                object obj = ResourceManager.GetObject("EventJoin_bg_btn_6_mouseover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap footer_btns_bg {
            get {
                object obj = ResourceManager.GetObject("footer-btns-bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goback {
            get {
                object obj = ResourceManager.GetObject("goback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goback1 {
            get {
                object obj = ResourceManager.GetObject("goback1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goto_screen_btn {
            get {
                object obj = ResourceManager.GetObject("goto-screen-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goto_screen_btn_hover {
            get {
                object obj = ResourceManager.GetObject("goto-screen-btn-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goto_setting_btn {
            get {
                object obj = ResourceManager.GetObject("goto-setting-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap goto_setting_btn_hover {
            get {
                object obj = ResourceManager.GetObject("goto-setting-btn-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap guess {
            get {
                object obj = ResourceManager.GetObject("guess", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap guess_hover {
            get {
                object obj = ResourceManager.GetObject("guess-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap home_bg_btn {
            get {
                object obj = ResourceManager.GetObject("home_bg_btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap home_bg_btn_change_chooseanother {
            get {
                object obj = ResourceManager.GetObject("home_bg_btn_change_chooseanother", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_bg_btn_change_namal {
            get {
                object obj = ResourceManager.GetObject("home_bg_btn_change_namal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_bg_btn_nomal {
            get {
                object obj = ResourceManager.GetObject("home_bg_btn_nomal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_icon_place {
            get {
                object obj = ResourceManager.GetObject("home_icon_place", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_icon_time {
            get {
                object obj = ResourceManager.GetObject("home_icon_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_JoinCount_SplitLine {
            get {
                object obj = ResourceManager.GetObject("home_JoinCount_SplitLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_JoinCount_SplitLine2 {
            get {
                object obj = ResourceManager.GetObject("home_JoinCount_SplitLine2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_spot {
            get {
                object obj = ResourceManager.GetObject("home_spot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_startsignin_over {
            get {
                object obj = ResourceManager.GetObject("home_startsignin_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home_签到点列表 {
            get {
                object obj = ResourceManager.GetObject("home_签到点列表", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_closedanmu {
            get {
                object obj = ResourceManager.GetObject("icon-closedanmu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_copyurl {
            get {
                object obj = ResourceManager.GetObject("icon-copyurl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap inside_logo {
            get {
                object obj = ResourceManager.GetObject("inside_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap inside_logo1 {
            get {
                object obj = ResourceManager.GetObject("inside_logo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap invalid_name {
            get {
                object obj = ResourceManager.GetObject("invalid-name", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap invalid_name1 {
            get {
                object obj = ResourceManager.GetObject("invalid-name1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap JoinList_bg_btn5 {
            get {
                object obj = ResourceManager.GetObject("JoinList_bg_btn5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap JoinList_bg_btn5_mouseover {
            get {
                object obj = ResourceManager.GetObject("JoinList_bg_btn5_mouseover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap JoinList_btn6 {
            get {
                object obj = ResourceManager.GetObject("JoinList_btn6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap JoinList_Search {
            get {
                object obj = ResourceManager.GetObject("JoinList_Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap JoinList_SearchIcon {
            get {
                object obj = ResourceManager.GetObject("JoinList_SearchIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LeftArrow {
            get {
                object obj = ResourceManager.GetObject("LeftArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap live {
            get {
                object obj = ResourceManager.GetObject("live", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap live_hover {
            get {
                object obj = ResourceManager.GetObject("live-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logo_ {
            get {
                object obj = ResourceManager.GetObject("logo ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logo2 {
            get {
                object obj = ResourceManager.GetObject("logo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lottery {
            get {
                object obj = ResourceManager.GetObject("lottery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lottery_hover {
            get {
                object obj = ResourceManager.GetObject("lottery-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mark {
            get {
                object obj = ResourceManager.GetObject("mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mark_hover {
            get {
                object obj = ResourceManager.GetObject("mark-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap more {
            get {
                object obj = ResourceManager.GetObject("more", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap more_hover {
            get {
                object obj = ResourceManager.GetObject("more-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pic_danmu_close {
            get {
                object obj = ResourceManager.GetObject("pic-danmu-close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pic_danmu_open {
            get {
                object obj = ResourceManager.GetObject("pic-danmu-open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap picture {
            get {
                object obj = ResourceManager.GetObject("picture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap picture_hover {
            get {
                object obj = ResourceManager.GetObject("picture-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Refresh_btn {
            get {
                object obj = ResourceManager.GetObject("Refresh-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap report_SignInReport {
            get {
                object obj = ResourceManager.GetObject("report_SignInReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap report_SignInReport_MouseEnter {
            get {
                object obj = ResourceManager.GetObject("report_SignInReport_MouseEnter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap report_SmsReport {
            get {
                object obj = ResourceManager.GetObject("report_SmsReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap report_SmsReport_MouseEnter {
            get {
                object obj = ResourceManager.GetObject("report_SmsReport_MouseEnter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap reward {
            get {
                object obj = ResourceManager.GetObject("reward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap reward_hover {
            get {
                object obj = ResourceManager.GetObject("reward-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RightArrow {
            get {
                object obj = ResourceManager.GetObject("RightArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SelectEvent_NoEvent {
            get {
                object obj = ResourceManager.GetObject("SelectEvent_NoEvent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectmeeting_bg_contentofthemeeting {
            get {
                object obj = ResourceManager.GetObject("Selectmeeting_bg_contentofthemeeting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_bg_btn_change {
            get {
                object obj = ResourceManager.GetObject("Selectsession_bg_btn_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_bg_btn_enterthemeeting {
            get {
                object obj = ResourceManager.GetObject("Selectsession_bg_btn_enterthemeeting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_bg_btn_enterthemeeting_active {
            get {
                object obj = ResourceManager.GetObject("Selectsession_bg_btn_enterthemeeting_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_btn_add {
            get {
                object obj = ResourceManager.GetObject("Selectsession_btn_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_btn_add_over {
            get {
                object obj = ResourceManager.GetObject("Selectsession_btn_add_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_btn_add_red {
            get {
                object obj = ResourceManager.GetObject("Selectsession_btn_add_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_btn_tips {
            get {
                object obj = ResourceManager.GetObject("Selectsession_btn_tips", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_cutoff {
            get {
                object obj = ResourceManager.GetObject("Selectsession_cutoff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_allmeeting {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_allmeeting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_allmeeting_active {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_allmeeting_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_meeting {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_meeting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_recentmeeting {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_recentmeeting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_recentmeeting_active {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_recentmeeting_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_refresh {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_refresh_active {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_refresh_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Selectsession_icon_time {
            get {
                object obj = ResourceManager.GetObject("Selectsession_icon_time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Spinner {
            get {
                object obj = ResourceManager.GetObject("Spinner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Spinner1 {
            get {
                object obj = ResourceManager.GetObject("Spinner1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap textbox_normal {
            get {
                object obj = ResourceManager.GetObject("textbox-normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbBottom {
            get {
                object obj = ResourceManager.GetObject("ThumbBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbHMiddle {
            get {
                object obj = ResourceManager.GetObject("ThumbHMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbLeft {
            get {
                object obj = ResourceManager.GetObject("ThumbLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbMiddle {
            get {
                object obj = ResourceManager.GetObject("ThumbMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbRight {
            get {
                object obj = ResourceManager.GetObject("ThumbRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbSpanBottom {
            get {
                object obj = ResourceManager.GetObject("ThumbSpanBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbSpanLeft {
            get {
                object obj = ResourceManager.GetObject("ThumbSpanLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbSpanRight {
            get {
                object obj = ResourceManager.GetObject("ThumbSpanRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbSpanTop {
            get {
                object obj = ResourceManager.GetObject("ThumbSpanTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThumbTop {
            get {
                object obj = ResourceManager.GetObject("ThumbTop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap topic {
            get {
                object obj = ResourceManager.GetObject("topic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap topic_hover {
            get {
                object obj = ResourceManager.GetObject("topic-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uparrow {
            get {
                object obj = ResourceManager.GetObject("uparrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap vote {
            get {
                object obj = ResourceManager.GetObject("vote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap vote_hover {
            get {
                object obj = ResourceManager.GetObject("vote-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_btn_bg1 {
            get {
                object obj = ResourceManager.GetObject("weix-btn-bg1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_btn_bg2 {
            get {
                object obj = ResourceManager.GetObject("weix-btn-bg2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_expired {
            get {
                object obj = ResourceManager.GetObject("weix-expired", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_home {
            get {
                object obj = ResourceManager.GetObject("weix-home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_new_btn {
            get {
                object obj = ResourceManager.GetObject("weix-new-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_official {
            get {
                object obj = ResourceManager.GetObject("weix-official", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_practice {
            get {
                object obj = ResourceManager.GetObject("weix-practice", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_refresh {
            get {
                object obj = ResourceManager.GetObject("weix-refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_refresh_btn {
            get {
                object obj = ResourceManager.GetObject("weix-refresh-btn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap weix_time {
            get {
                object obj = ResourceManager.GetObject("weix-time", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wish {
            get {
                object obj = ResourceManager.GetObject("wish", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wish_hover {
            get {
                object obj = ResourceManager.GetObject("wish-hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 状态栏_取消_22x22 {
            get {
                object obj = ResourceManager.GetObject("状态栏_取消_22x22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

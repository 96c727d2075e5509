using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;

namespace SignIn.Common
{
    /// <summary>
    /// Base of the parts' strongly typed Properties.Resources (T): their images stand in the part's Resources.resx
    /// (named as T) as PNG bytes, blank placeholder art; the ResourceManager hands them out as Bitmaps.
    /// </summary>
    public abstract class PlaceholderResources<T>
    {
        /// <summary>
        /// Static in a generic type, so each T gets its own manager reading its own resx.
        /// </summary>
        public static readonly ResourceManager ResourceManager = new BitmapResourceManager();

        /// <summary>
        /// CallerMemberName fills name with the calling property's name, so each property reads the
        /// resource of the same name. Renaming a property changes the key it looks up.
        /// </summary>
        private static Bitmap Get([CallerMemberName] string name = null)
        {
            // A null culture means the current UI culture. A missing entry returns null, and the
            // cast passes that through.
            return (Bitmap)ResourceManager.GetObject(name, null);
        }

        // The images the parts name (each part's resx holds its own).
        public static Bitmap _001 => Get();
        public static Bitmap aaa_03 => Get();
        public static Bitmap back_notext_90x28 => Get();
        public static Bitmap bg => Get();
        public static Bitmap bg_btn2 => Get();
        public static Bitmap bg_btn2_disable => Get();
        public static Bitmap bg_btn2_mouseover => Get();
        public static Bitmap bg_btn_mouseover_90x28 => Get();
        public static Bitmap bg_btn_mouseover_tianjialaibin => Get();
        public static Bitmap bg_btn_tianjialaibin => Get();
        public static Bitmap bg_designApplyTo => Get();
        public static Bitmap bg_DeviceMessageBox => Get();
        public static Bitmap btn => Get();
        public static Bitmap btn2NumBg1 => Get();
        public static Bitmap btn2NumBg2 => Get();
        public static Bitmap btn2NumBg3 => Get();
        public static Bitmap btn_172x28 => Get();
        public static Bitmap btn_172x28_over => Get();
        public static Bitmap btn_196x28 => Get();
        public static Bitmap btn_196x28_over => Get();
        public static Bitmap btn_over => Get();
        public static Bitmap btn_Person_Right => Get();
        public static Bitmap btnBg => Get();
        public static Bitmap btnClose => Get();
        public static Bitmap btnCloseBg1 => Get();
        public static Bitmap btnCloseBg2 => Get();
        public static Bitmap btnCloseBg3 => Get();
        public static Bitmap btnDeviceMessage => Get();
        public static Bitmap btnEnterBg1 => Get();
        public static Bitmap btnEnterBg2 => Get();
        public static Bitmap btnEnterBg3 => Get();
        public static Bitmap btnExport => Get();
        public static Bitmap btnExport_over => Get();
        public static Bitmap btnLeftShrink1 => Get();
        public static Bitmap btnLeftShrink2 => Get();
        public static Bitmap btnMax => Get();
        public static Bitmap btnNetworkState => Get();
        public static Bitmap btnNumBg1 => Get();
        public static Bitmap btnNumBg1_over => Get();
        public static Bitmap btnNumBg2 => Get();
        public static Bitmap btnNumBg2_over => Get();
        public static Bitmap btnNumBg3 => Get();
        public static Bitmap btnNumBg3_over => Get();
        public static Bitmap btnSignInSetting => Get();
        public static Bitmap btnTopShrink => Get();
        public static Bitmap btnTopShrinkIcon1 => Get();
        public static Bitmap btnTopShrinkIcon2 => Get();
        public static Bitmap cantuse => Get();
        public static Bitmap changeNetwork_icon_auto => Get();
        public static Bitmap changeNetwork_icon_offline => Get();
        public static Bitmap changeNetwork_icon_online => Get();
        public static Bitmap CreateEvent_Input => Get();
        public static Bitmap defaultCardBg => Get();
        public static Bitmap DefaultTx => Get();
        public static Bitmap EventHome_SplitLine1 => Get();
        public static Bitmap FaceMask => Get();
        public static Bitmap icon_Add => Get();
        public static Bitmap icon_Add26x26 => Get();
        public static Bitmap Icon_AddField => Get();
        public static Bitmap Icon_AlignBottom => Get();
        public static Bitmap Icon_AlignHCenter => Get();
        public static Bitmap Icon_AlignLeft => Get();
        public static Bitmap Icon_AlignRight => Get();
        public static Bitmap Icon_AlignTop => Get();
        public static Bitmap Icon_AlignVCenter => Get();
        public static Bitmap Icon_AntiClockwise => Get();
        public static Bitmap Icon_btn_save => Get();
        public static Bitmap icon_cancel => Get();
        public static Bitmap Icon_ChanageCanvas_Front => Get();
        public static Bitmap Icon_ChanageCanvas_Side => Get();
        public static Bitmap Icon_Clockwise => Get();
        public static Bitmap icon_close_gray_14x14 => Get();
        public static Bitmap Icon_DefaultIamge => Get();
        public static Bitmap Icon_DeleteImage_gray => Get();
        public static Bitmap Icon_DeleteImage_green => Get();
        public static Bitmap Icon_DeleteStyle_Red => Get();
        public static Bitmap Icon_DeleteStyle_White => Get();
        public static Bitmap icon_down => Get();
        public static Bitmap icon_down_hover => Get();
        public static Bitmap Icon_Download_red => Get();
        public static Bitmap Icon_Download_white => Get();
        public static Bitmap icon_edit1 => Get();
        public static Bitmap Icon_EditSytle_Red => Get();
        public static Bitmap Icon_EditSytle_White => Get();
        public static Bitmap Icon_HAverage => Get();
        public static Bitmap Icon_HAverage_disabled => Get();
        public static Bitmap Icon_HideImage_gray => Get();
        public static Bitmap Icon_HideImage_green => Get();
        public static Bitmap icon_loading_gif_20x20 => Get();
        public static Bitmap icon_notop => Get();
        public static Bitmap icon_ok => Get();
        public static Bitmap icon_ok_20x20 => Get();
        public static Bitmap icon_ok_25x25 => Get();
        public static Bitmap icon_ok_green_48x48 => Get();
        public static Bitmap icon_Person_left_28x28 => Get();
        public static Bitmap Icon_Refresh => Get();
        public static Bitmap icon_refresh_blue_16x13 => Get();
        public static Bitmap icon_remove => Get();
        public static Bitmap Icon_ShowImage_gray => Get();
        public static Bitmap Icon_ShowImage_green => Get();
        public static Bitmap Icon_signin_notallow => Get();
        public static Bitmap icon_spotgroup => Get();
        public static Bitmap icon_spotgroup_over => Get();
        public static Bitmap icon_sysconfig => Get();
        public static Bitmap Icon_TextAlignCenter => Get();
        public static Bitmap Icon_TextAlignCenter_selected => Get();
        public static Bitmap Icon_TextAlignLeft => Get();
        public static Bitmap Icon_TextAlignLeft_selected => Get();
        public static Bitmap Icon_TextAlignRight => Get();
        public static Bitmap Icon_TextAlignRight_selected => Get();
        public static Bitmap icon_up => Get();
        public static Bitmap icon_up_hover => Get();
        public static Bitmap Icon_UpgradeSuccess => Get();
        public static Bitmap Icon_VAverage => Get();
        public static Bitmap Icon_VAverage_disabled => Get();
        public static Bitmap Icon_warn_gray_60x60 => Get();
        public static Bitmap icon_warn_red_48x48 => Get();
        public static Bitmap Icon_Warnning => Get();
        public static Bitmap Import_MatchField_FieldButton4 => Get();
        public static Bitmap Import_MatchField_FieldButton4_over => Get();
        public static Bitmap Import_MatchField_FieldButton8 => Get();
        public static Bitmap Import_MatchField_FieldButton8_over => Get();
        public static Bitmap ImportJoin_DoImport_Point2 => Get();
        public static Bitmap ImportJoin_DoImport_Split => Get();
        public static Bitmap ImportJoin_MatchField_Bottom => Get();
        public static Bitmap ImportJoin_MatchField_SourceTitle => Get();
        public static Bitmap ImportJoin_MatchField_Top => Get();
        public static Bitmap ImportJoin_SelectFile_bg => Get();
        public static Bitmap ImportJoin_SelectFile_DownTemplete => Get();
        public static Bitmap JoinList_AddJoinMenu_bg => Get();
        public static Bitmap JoinList_BatchAddPhoto_SelectFile => Get();
        public static Bitmap JoinList_ConfigQrCode_btnUpload => Get();
        public static Bitmap JoinList_ConfigQrCode_btnUpload_over => Get();
        public static Bitmap JoinList_ConfigQrCode_btnViewExample => Get();
        public static Bitmap JoinList_Search => Get();
        public static Bitmap JoinList_SearchIcon => Get();
        public static Bitmap keyboardBg1 => Get();
        public static Bitmap keyboardBg2 => Get();
        public static Bitmap keyboardBg3 => Get();
        public static Bitmap loading => Get();
        public static Bitmap logo => Get();
        public static Bitmap ProgressTop => Get();
        public static Bitmap qdNote => Get();
        public static Bitmap qdPrint => Get();
        public static Bitmap qdRtn => Get();
        public static Bitmap qdSd => Get();
        public static Bitmap qdSm => Get();
        public static Bitmap SelectEvent_NoEvent => Get();
        public static Bitmap Selectsession_bg_btn_change => Get();
        public static Bitmap Selectsession_btn_add => Get();
        public static Bitmap Selectsession_btn_add_over => Get();
        public static Bitmap Selectsession_btn_tips => Get();
        public static Bitmap Selectsession_cutoff => Get();
        public static Bitmap Selectsession_icon_allmeeting => Get();
        public static Bitmap Selectsession_icon_allmeeting_active => Get();
        public static Bitmap Selectsession_icon_recentmeeting => Get();
        public static Bitmap Selectsession_icon_recentmeeting_active => Get();
        public static Bitmap Selectsession_icon_refresh => Get();
        public static Bitmap Selectsession_icon_refresh_active => Get();
        public static Bitmap showWait1 => Get();
        public static Bitmap sign_unsignimg => Get();
        public static Bitmap SignIn_CancelSignIn => Get();
        public static Bitmap SignIn_DefaultPhoto => Get();
        public static Bitmap SignIn_DoMatchCardButton => Get();
        public static Bitmap SignIn_DoMatchCardButton_over => Get();
        public static Bitmap SignIn_MatchCardPanel => Get();
        public static Bitmap SignIn_MatchCardPanel_V1 => Get();
        public static Bitmap SignIn_NotFound => Get();
        public static Bitmap SignIn_NotMatchCard => Get();
        public static Bitmap SignIn_NotPhoto => Get();
        public static Bitmap SignIn_NumSpot => Get();
        public static Bitmap SignIn_OperationButton => Get();
        public static Bitmap SignIn_OperationButton_over => Get();
        public static Bitmap SignIn_Pay => Get();
        public static Bitmap SignIn_PhotoBg => Get();
        public static Bitmap SignIn_Photograph1 => Get();
        public static Bitmap SignIn_Photograph_over1 => Get();
        public static Bitmap SignIn_SignInResult => Get();
        public static Bitmap SignIn_SignInResult_Repeat => Get();
        public static Bitmap SignIn_Spot => Get();
        public static Bitmap SignIn_SpotList_EditSpot => Get();
        public static Bitmap SignIn_Upload => Get();
        public static Bitmap SignIn_Upload_over => Get();
        public static Bitmap SignIn_ViewJoinDetail => Get();
        public static Bitmap SignInRepeat_v1 => Get();
        public static Bitmap SignInSuccess_v1 => Get();
        public static Bitmap Spot_ConfigSignInDisplay => Get();
        public static Bitmap Spot_Display_BottomBg => Get();
        public static Bitmap Spot_Display_Topbg => Get();
        public static Bitmap Spot_DistributeRoom => Get();
        public static Bitmap Spot_Input => Get();
        public static Bitmap Spot_Message_Edit => Get();
        public static Bitmap Spot_MessageBg => Get();
        public static Bitmap Spot_MessageHelp => Get();
        public static Bitmap Spot_OperationBg => Get();
        public static Bitmap Spot_Password => Get();
        public static Bitmap Spot_Pickup => Get();
        public static Bitmap SpotGroup_btnAdd_bg => Get();
        public static Bitmap SpotGroup_btnAdd_bg_over => Get();
        public static Bitmap SpotList_Add => Get();
        public static Bitmap SpotList_Add_disabled => Get();
        public static Bitmap SpotList_Add_over => Get();
        public static Bitmap SpotList_Center => Get();
        public static Bitmap SpotList_Center_over => Get();
        public static Bitmap SpotList_Disable_disabled => Get();
        public static Bitmap SpotList_Disable_over => Get();
        public static Bitmap SpotList_DisableSpot => Get();
        public static Bitmap SpotList_Left => Get();
        public static Bitmap SpotList_Left_over => Get();
        public static Bitmap SpotList_PanelSearch_bg => Get();
        public static Bitmap SpotList_print => Get();
        public static Bitmap SpotList_Recycle => Get();
        public static Bitmap SpotList_Recycle_over => Get();
        public static Bitmap SpotList_Right => Get();
        public static Bitmap SpotList_Right_over => Get();
        public static Bitmap SpotList_Search_over => Get();
        public static Bitmap SpotList_SearchSpot => Get();
        public static Bitmap SpotList_SplitLine => Get();
        public static Bitmap SpotList_ToNext => Get();
        public static Bitmap SpotList_ToNext_disable => Get();
        public static Bitmap SpotList_ToPre => Get();
        public static Bitmap SpotList_ToPre_disable => Get();
        public static Bitmap textBg => Get();
        public static Bitmap textBt => Get();
        public static Bitmap tl_Bg => Get();
        public static Bitmap tl_Txt => Get();
        public static Bitmap tt_bc => Get();
        public static Bitmap tt_gb => Get();
        public static Bitmap tt_hyNo => Get();
        public static Bitmap tt_hyYes => Get();
        public static Bitmap tt_qdNo => Get();
        public static Bitmap tt_qdYes => Get();
        public static Bitmap tt_tb => Get();
        public static Bitmap tt_yl => Get();
        public static Bitmap UserInfo_Menu => Get();
        public static Bitmap 关闭01 => Get();
        public static Bitmap 关闭02 => Get();
        public static Bitmap 状态栏_取消_22x22 => Get();
        public static Bitmap 状态栏_换肤_22x22 => Get();
        public static Bitmap 状态栏_最小化_22x22 => Get();
        public static Bitmap 状态栏_测速_22x22 => Get();

        private class BitmapResourceManager : ResourceManager
        {
            /// <summary>
            /// ResourceManager(Type) looks up resources named after T's full name in T's assembly.
            /// </summary>
            public BitmapResourceManager() : base(typeof(T))
            {
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                var value = base.GetObject(name, culture);
                var bytes = value as byte[];
                // The MemoryStream is left open because a GDI+ Bitmap needs its source stream for
                // as long as it lives. Entries that are not byte arrays are returned as they are.
                return bytes == null ? value : new Bitmap(new MemoryStream(bytes));
            }
        }
    }
}

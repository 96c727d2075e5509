using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace SignIn.Components.Properties
{
    /// <summary>
    /// 强类型资源类：图片以 PNG 字节保存在 Resources.resx 中（现为空白占位图），读取时生成 Bitmap。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SignIn.Components.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            var bytes = (byte[])ResourceManager.GetObject(name, Culture);
            return bytes == null ? null : new Bitmap(new MemoryStream(bytes));
        }

        internal static Bitmap CreateEvent_Input
        {
            get { return GetBitmap("CreateEvent_Input"); }
        }

        internal static Bitmap EventHome_SplitLine1
        {
            get { return GetBitmap("EventHome_SplitLine1"); }
        }

        internal static Bitmap FaceMask
        {
            get { return GetBitmap("FaceMask"); }
        }

        internal static Bitmap Icon_Refresh
        {
            get { return GetBitmap("Icon_Refresh"); }
        }

        internal static Bitmap Icon_signin_notallow
        {
            get { return GetBitmap("Icon_signin_notallow"); }
        }

        internal static Bitmap Icon_warn_gray_60x60
        {
            get { return GetBitmap("Icon_warn_gray_60x60"); }
        }

        internal static Bitmap ImportJoin_DoImport_Point2
        {
            get { return GetBitmap("ImportJoin_DoImport_Point2"); }
        }

        internal static Bitmap ImportJoin_DoImport_Split
        {
            get { return GetBitmap("ImportJoin_DoImport_Split"); }
        }

        internal static Bitmap ImportJoin_MatchField_Bottom
        {
            get { return GetBitmap("ImportJoin_MatchField_Bottom"); }
        }

        internal static Bitmap ImportJoin_MatchField_SourceTitle
        {
            get { return GetBitmap("ImportJoin_MatchField_SourceTitle"); }
        }

        internal static Bitmap ImportJoin_MatchField_Top
        {
            get { return GetBitmap("ImportJoin_MatchField_Top"); }
        }

        internal static Bitmap ImportJoin_SelectFile_DownTemplete
        {
            get { return GetBitmap("ImportJoin_SelectFile_DownTemplete"); }
        }

        internal static Bitmap ImportJoin_SelectFile_bg
        {
            get { return GetBitmap("ImportJoin_SelectFile_bg"); }
        }

        internal static Bitmap Import_MatchField_FieldButton4
        {
            get { return GetBitmap("Import_MatchField_FieldButton4"); }
        }

        internal static Bitmap Import_MatchField_FieldButton4_over
        {
            get { return GetBitmap("Import_MatchField_FieldButton4_over"); }
        }

        internal static Bitmap Import_MatchField_FieldButton8
        {
            get { return GetBitmap("Import_MatchField_FieldButton8"); }
        }

        internal static Bitmap Import_MatchField_FieldButton8_over
        {
            get { return GetBitmap("Import_MatchField_FieldButton8_over"); }
        }

        internal static Bitmap JoinList_AddJoinMenu_bg
        {
            get { return GetBitmap("JoinList_AddJoinMenu_bg"); }
        }

        internal static Bitmap JoinList_BatchAddPhoto_SelectFile
        {
            get { return GetBitmap("JoinList_BatchAddPhoto_SelectFile"); }
        }

        internal static Bitmap JoinList_ConfigQrCode_btnUpload
        {
            get { return GetBitmap("JoinList_ConfigQrCode_btnUpload"); }
        }

        internal static Bitmap JoinList_ConfigQrCode_btnUpload_over
        {
            get { return GetBitmap("JoinList_ConfigQrCode_btnUpload_over"); }
        }

        internal static Bitmap JoinList_ConfigQrCode_btnViewExample
        {
            get { return GetBitmap("JoinList_ConfigQrCode_btnViewExample"); }
        }

        internal static Bitmap JoinList_Search
        {
            get { return GetBitmap("JoinList_Search"); }
        }

        internal static Bitmap JoinList_SearchIcon
        {
            get { return GetBitmap("JoinList_SearchIcon"); }
        }

        internal static Bitmap ProgressTop
        {
            get { return GetBitmap("ProgressTop"); }
        }

        internal static Bitmap SelectEvent_NoEvent
        {
            get { return GetBitmap("SelectEvent_NoEvent"); }
        }

        internal static Bitmap Selectsession_bg_btn_change
        {
            get { return GetBitmap("Selectsession_bg_btn_change"); }
        }

        internal static Bitmap Selectsession_btn_add
        {
            get { return GetBitmap("Selectsession_btn_add"); }
        }

        internal static Bitmap Selectsession_btn_add_over
        {
            get { return GetBitmap("Selectsession_btn_add_over"); }
        }

        internal static Bitmap Selectsession_btn_tips
        {
            get { return GetBitmap("Selectsession_btn_tips"); }
        }

        internal static Bitmap Selectsession_cutoff
        {
            get { return GetBitmap("Selectsession_cutoff"); }
        }

        internal static Bitmap Selectsession_icon_allmeeting
        {
            get { return GetBitmap("Selectsession_icon_allmeeting"); }
        }

        internal static Bitmap Selectsession_icon_allmeeting_active
        {
            get { return GetBitmap("Selectsession_icon_allmeeting_active"); }
        }

        internal static Bitmap Selectsession_icon_recentmeeting
        {
            get { return GetBitmap("Selectsession_icon_recentmeeting"); }
        }

        internal static Bitmap Selectsession_icon_recentmeeting_active
        {
            get { return GetBitmap("Selectsession_icon_recentmeeting_active"); }
        }

        internal static Bitmap Selectsession_icon_refresh
        {
            get { return GetBitmap("Selectsession_icon_refresh"); }
        }

        internal static Bitmap Selectsession_icon_refresh_active
        {
            get { return GetBitmap("Selectsession_icon_refresh_active"); }
        }

        internal static Bitmap SignInRepeat_v1
        {
            get { return GetBitmap("SignInRepeat_v1"); }
        }

        internal static Bitmap SignInSuccess_v1
        {
            get { return GetBitmap("SignInSuccess_v1"); }
        }

        internal static Bitmap SignIn_CancelSignIn
        {
            get { return GetBitmap("SignIn_CancelSignIn"); }
        }

        internal static Bitmap SignIn_DefaultPhoto
        {
            get { return GetBitmap("SignIn_DefaultPhoto"); }
        }

        internal static Bitmap SignIn_DoMatchCardButton
        {
            get { return GetBitmap("SignIn_DoMatchCardButton"); }
        }

        internal static Bitmap SignIn_DoMatchCardButton_over
        {
            get { return GetBitmap("SignIn_DoMatchCardButton_over"); }
        }

        internal static Bitmap SignIn_MatchCardPanel
        {
            get { return GetBitmap("SignIn_MatchCardPanel"); }
        }

        internal static Bitmap SignIn_MatchCardPanel_V1
        {
            get { return GetBitmap("SignIn_MatchCardPanel_V1"); }
        }

        internal static Bitmap SignIn_NotFound
        {
            get { return GetBitmap("SignIn_NotFound"); }
        }

        internal static Bitmap SignIn_NotMatchCard
        {
            get { return GetBitmap("SignIn_NotMatchCard"); }
        }

        internal static Bitmap SignIn_NotPhoto
        {
            get { return GetBitmap("SignIn_NotPhoto"); }
        }

        internal static Bitmap SignIn_NumSpot
        {
            get { return GetBitmap("SignIn_NumSpot"); }
        }

        internal static Bitmap SignIn_OperationButton
        {
            get { return GetBitmap("SignIn_OperationButton"); }
        }

        internal static Bitmap SignIn_OperationButton_over
        {
            get { return GetBitmap("SignIn_OperationButton_over"); }
        }

        internal static Bitmap SignIn_Pay
        {
            get { return GetBitmap("SignIn_Pay"); }
        }

        internal static Bitmap SignIn_PhotoBg
        {
            get { return GetBitmap("SignIn_PhotoBg"); }
        }

        internal static Bitmap SignIn_Photograph1
        {
            get { return GetBitmap("SignIn_Photograph1"); }
        }

        internal static Bitmap SignIn_Photograph_over1
        {
            get { return GetBitmap("SignIn_Photograph_over1"); }
        }

        internal static Bitmap SignIn_SignInResult
        {
            get { return GetBitmap("SignIn_SignInResult"); }
        }

        internal static Bitmap SignIn_SignInResult_Repeat
        {
            get { return GetBitmap("SignIn_SignInResult_Repeat"); }
        }

        internal static Bitmap SignIn_Spot
        {
            get { return GetBitmap("SignIn_Spot"); }
        }

        internal static Bitmap SignIn_SpotList_EditSpot
        {
            get { return GetBitmap("SignIn_SpotList_EditSpot"); }
        }

        internal static Bitmap SignIn_Upload
        {
            get { return GetBitmap("SignIn_Upload"); }
        }

        internal static Bitmap SignIn_Upload_over
        {
            get { return GetBitmap("SignIn_Upload_over"); }
        }

        internal static Bitmap SignIn_ViewJoinDetail
        {
            get { return GetBitmap("SignIn_ViewJoinDetail"); }
        }

        internal static Bitmap SpotGroup_btnAdd_bg
        {
            get { return GetBitmap("SpotGroup_btnAdd_bg"); }
        }

        internal static Bitmap SpotGroup_btnAdd_bg_over
        {
            get { return GetBitmap("SpotGroup_btnAdd_bg_over"); }
        }

        internal static Bitmap SpotList_Add
        {
            get { return GetBitmap("SpotList_Add"); }
        }

        internal static Bitmap SpotList_Add_disabled
        {
            get { return GetBitmap("SpotList_Add_disabled"); }
        }

        internal static Bitmap SpotList_Add_over
        {
            get { return GetBitmap("SpotList_Add_over"); }
        }

        internal static Bitmap SpotList_Center
        {
            get { return GetBitmap("SpotList_Center"); }
        }

        internal static Bitmap SpotList_Center_over
        {
            get { return GetBitmap("SpotList_Center_over"); }
        }

        internal static Bitmap SpotList_DisableSpot
        {
            get { return GetBitmap("SpotList_DisableSpot"); }
        }

        internal static Bitmap SpotList_Disable_disabled
        {
            get { return GetBitmap("SpotList_Disable_disabled"); }
        }

        internal static Bitmap SpotList_Disable_over
        {
            get { return GetBitmap("SpotList_Disable_over"); }
        }

        internal static Bitmap SpotList_Left
        {
            get { return GetBitmap("SpotList_Left"); }
        }

        internal static Bitmap SpotList_Left_over
        {
            get { return GetBitmap("SpotList_Left_over"); }
        }

        internal static Bitmap SpotList_PanelSearch_bg
        {
            get { return GetBitmap("SpotList_PanelSearch_bg"); }
        }

        internal static Bitmap SpotList_Recycle
        {
            get { return GetBitmap("SpotList_Recycle"); }
        }

        internal static Bitmap SpotList_Recycle_over
        {
            get { return GetBitmap("SpotList_Recycle_over"); }
        }

        internal static Bitmap SpotList_Right
        {
            get { return GetBitmap("SpotList_Right"); }
        }

        internal static Bitmap SpotList_Right_over
        {
            get { return GetBitmap("SpotList_Right_over"); }
        }

        internal static Bitmap SpotList_SearchSpot
        {
            get { return GetBitmap("SpotList_SearchSpot"); }
        }

        internal static Bitmap SpotList_Search_over
        {
            get { return GetBitmap("SpotList_Search_over"); }
        }

        internal static Bitmap SpotList_SplitLine
        {
            get { return GetBitmap("SpotList_SplitLine"); }
        }

        internal static Bitmap SpotList_ToNext
        {
            get { return GetBitmap("SpotList_ToNext"); }
        }

        internal static Bitmap SpotList_ToNext_disable
        {
            get { return GetBitmap("SpotList_ToNext_disable"); }
        }

        internal static Bitmap SpotList_ToPre
        {
            get { return GetBitmap("SpotList_ToPre"); }
        }

        internal static Bitmap SpotList_ToPre_disable
        {
            get { return GetBitmap("SpotList_ToPre_disable"); }
        }

        internal static Bitmap SpotList_print
        {
            get { return GetBitmap("SpotList_print"); }
        }

        internal static Bitmap Spot_ConfigSignInDisplay
        {
            get { return GetBitmap("Spot_ConfigSignInDisplay"); }
        }

        internal static Bitmap Spot_Display_BottomBg
        {
            get { return GetBitmap("Spot_Display_BottomBg"); }
        }

        internal static Bitmap Spot_Display_Topbg
        {
            get { return GetBitmap("Spot_Display_Topbg"); }
        }

        internal static Bitmap Spot_DistributeRoom
        {
            get { return GetBitmap("Spot_DistributeRoom"); }
        }

        internal static Bitmap Spot_Input
        {
            get { return GetBitmap("Spot_Input"); }
        }

        internal static Bitmap Spot_MessageBg
        {
            get { return GetBitmap("Spot_MessageBg"); }
        }

        internal static Bitmap Spot_MessageHelp
        {
            get { return GetBitmap("Spot_MessageHelp"); }
        }

        internal static Bitmap Spot_Message_Edit
        {
            get { return GetBitmap("Spot_Message_Edit"); }
        }

        internal static Bitmap Spot_OperationBg
        {
            get { return GetBitmap("Spot_OperationBg"); }
        }

        internal static Bitmap Spot_Password
        {
            get { return GetBitmap("Spot_Password"); }
        }

        internal static Bitmap Spot_Pickup
        {
            get { return GetBitmap("Spot_Pickup"); }
        }

        internal static Bitmap UserInfo_Menu
        {
            get { return GetBitmap("UserInfo_Menu"); }
        }

        internal static Bitmap back_notext_90x28
        {
            get { return GetBitmap("back_notext_90x28"); }
        }

        internal static Bitmap bg_DeviceMessageBox
        {
            get { return GetBitmap("bg_DeviceMessageBox"); }
        }

        internal static Bitmap bg_btn2
        {
            get { return GetBitmap("bg_btn2"); }
        }

        internal static Bitmap bg_btn2_disable
        {
            get { return GetBitmap("bg_btn2_disable"); }
        }

        internal static Bitmap bg_btn2_mouseover
        {
            get { return GetBitmap("bg_btn2_mouseover"); }
        }

        internal static Bitmap bg_btn_mouseover_90x28
        {
            get { return GetBitmap("bg_btn_mouseover_90x28"); }
        }

        internal static Bitmap bg_btn_mouseover_tianjialaibin
        {
            get { return GetBitmap("bg_btn_mouseover_tianjialaibin"); }
        }

        internal static Bitmap bg_btn_tianjialaibin
        {
            get { return GetBitmap("bg_btn_tianjialaibin"); }
        }

        internal static Bitmap btnClose
        {
            get { return GetBitmap("btnClose"); }
        }

        internal static Bitmap btnDeviceMessage
        {
            get { return GetBitmap("btnDeviceMessage"); }
        }

        internal static Bitmap btnExport
        {
            get { return GetBitmap("btnExport"); }
        }

        internal static Bitmap btnExport_over
        {
            get { return GetBitmap("btnExport_over"); }
        }

        internal static Bitmap btnMax
        {
            get { return GetBitmap("btnMax"); }
        }

        internal static Bitmap btnNetworkState
        {
            get { return GetBitmap("btnNetworkState"); }
        }

        internal static Bitmap btn_172x28
        {
            get { return GetBitmap("btn_172x28"); }
        }

        internal static Bitmap btn_172x28_over
        {
            get { return GetBitmap("btn_172x28_over"); }
        }

        internal static Bitmap btn_196x28
        {
            get { return GetBitmap("btn_196x28"); }
        }

        internal static Bitmap btn_196x28_over
        {
            get { return GetBitmap("btn_196x28_over"); }
        }

        internal static Bitmap btn_Person_Right
        {
            get { return GetBitmap("btn_Person_Right"); }
        }

        internal static Bitmap changeNetwork_icon_auto
        {
            get { return GetBitmap("changeNetwork_icon_auto"); }
        }

        internal static Bitmap changeNetwork_icon_offline
        {
            get { return GetBitmap("changeNetwork_icon_offline"); }
        }

        internal static Bitmap changeNetwork_icon_online
        {
            get { return GetBitmap("changeNetwork_icon_online"); }
        }

        internal static Bitmap icon_Add
        {
            get { return GetBitmap("icon_Add"); }
        }

        internal static Bitmap icon_Person_left_28x28
        {
            get { return GetBitmap("icon_Person_left_28x28"); }
        }

        internal static Bitmap icon_cancel
        {
            get { return GetBitmap("icon_cancel"); }
        }

        internal static Bitmap icon_close_gray_14x14
        {
            get { return GetBitmap("icon_close_gray_14x14"); }
        }

        internal static Bitmap icon_down
        {
            get { return GetBitmap("icon_down"); }
        }

        internal static Bitmap icon_down_hover
        {
            get { return GetBitmap("icon_down_hover"); }
        }

        internal static Bitmap icon_loading_gif_20x20
        {
            get { return GetBitmap("icon_loading_gif_20x20"); }
        }

        internal static Bitmap icon_notop
        {
            get { return GetBitmap("icon_notop"); }
        }

        internal static Bitmap icon_ok
        {
            get { return GetBitmap("icon_ok"); }
        }

        internal static Bitmap icon_ok_20x20
        {
            get { return GetBitmap("icon_ok_20x20"); }
        }

        internal static Bitmap icon_ok_25x25
        {
            get { return GetBitmap("icon_ok_25x25"); }
        }

        internal static Bitmap icon_ok_green_48x48
        {
            get { return GetBitmap("icon_ok_green_48x48"); }
        }

        internal static Bitmap icon_refresh_blue_16x13
        {
            get { return GetBitmap("icon_refresh_blue_16x13"); }
        }

        internal static Bitmap icon_remove
        {
            get { return GetBitmap("icon_remove"); }
        }

        internal static Bitmap icon_spotgroup
        {
            get { return GetBitmap("icon_spotgroup"); }
        }

        internal static Bitmap icon_spotgroup_over
        {
            get { return GetBitmap("icon_spotgroup_over"); }
        }

        internal static Bitmap icon_sysconfig
        {
            get { return GetBitmap("icon_sysconfig"); }
        }

        internal static Bitmap icon_up
        {
            get { return GetBitmap("icon_up"); }
        }

        internal static Bitmap icon_up_hover
        {
            get { return GetBitmap("icon_up_hover"); }
        }

        internal static Bitmap icon_warn_red_48x48
        {
            get { return GetBitmap("icon_warn_red_48x48"); }
        }

        internal static Bitmap loading
        {
            get { return GetBitmap("loading"); }
        }

        internal static Bitmap logo
        {
            get { return GetBitmap("logo"); }
        }

        internal static Bitmap 状态栏_取消_22x22
        {
            get { return GetBitmap("状态栏_取消_22x22"); }
        }

        internal static Bitmap 状态栏_换肤_22x22
        {
            get { return GetBitmap("状态栏_换肤_22x22"); }
        }

        internal static Bitmap 状态栏_最小化_22x22
        {
            get { return GetBitmap("状态栏_最小化_22x22"); }
        }

        internal static Bitmap 状态栏_测速_22x22
        {
            get { return GetBitmap("状态栏_测速_22x22"); }
        }
    }
}

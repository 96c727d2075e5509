/*
 * Lists other administrator permissions as single integers, each with a Chinese Description label.
 * The values are 0 and 2 to 8; no member has the value 1, and there is no Flags attribute. Each
 * alias after RoomAssignments has the same number as its member.
 */
using System.ComponentModel;

namespace SignIn.Common.Enums
{
    public enum OtherAdminRole
    { 
        [Description("导出签到记录")]
        SignInLog = 0x00,

        [Description("导出签到记录")]
        SignInLogExport = 0x02,

       
        [Description("设置签到点")]
        SetSignInPoint = 0x03,

        [Description("设置胸牌样式")]
        SetChestCardStyle = 0x04,

        [Description("设置扩展屏")]
        SetExtendTheScreen = 0x05,

        [Description("查看签到控制台")]
        SignInControl = 0x06,

        [Description("允许执行签到")]
        IsSignIn = 0x07,

        [Description("分配房间")]
        RoomAssignments=8,

        // Names other parts use for the values above.
        CanViewCheckRecords = SignInLog,
        CanExprotCheckRecords = SignInLogExport,
        CanSetSignDevice = SetSignInPoint,
        SetSpot = SetSignInPoint,
        /// <summary>
        /// Default is 3, so a default permission resolves to SetSignInPoint.
        /// </summary>
        Default = SetSignInPoint,
        CanSetBadgePrintStyle = SetChestCardStyle,
        CanSetPublicScreen = SetExtendTheScreen,
        CanViewCheckCenter = SignInControl,
        CanSignIn = IsSignIn,
        ExecSignIn = IsSignIn,
        CanSetRoomAssigned = RoomAssignments,
    }
}

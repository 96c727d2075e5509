/*
 * Lists administrator roles and event and participant permissions as single integers, each with a
 * Chinese Description label. The numbers fall into groups: role levels run from 10 to 50, event
 * permissions from 60 to 63, and participant permissions from 70 to 79. The enum has no Flags
 * attribute, so a set of permissions cannot be packed into one value. For example, EventAdd |
 * EventEdit is 61 | 62 = 63, which is EventDelete.
 */
using System.ComponentModel;

namespace SignIn.Common.Enums
{
    public enum EventAdminRole
    {
        [Description("编辑管理员")]
        EditAdmin = 10,

        [Description("数据管理员")]
        DataAdmin = 20,

        [Description("酒店管理员")]
        HotelAdmin = 25,

        [Description("超级管理员")]
        Admin = 30,

        [Description("订单审核人员")]
        OrderAudit = 35,

        [Description("受限管理员")]
        RestrictedAdministrator = 40,

        [Description("签到管理")]
        SignInAdmin = 45,

        [Description("签到管理定制")]
        SignInAdminSpecial = 46,

        [Description("代理商数据管理员")]
        AgentData = 50,

        #region 会议管理权限
        [Description("会议列表")]
        EventList = 60,
        [Description("会议添加")]
        EventAdd = 61,
        [Description("会议修改")]
        EventEdit = 62,
        [Description("会议删除")]
        EventDelete = 63,
        #endregion

        #region 参会者权限
        /// <summary>
        /// 参会者列表
        /// </summary>
        [Description("参会者列表")]
        JoinList = 70,
        /// <summary>
        /// 查看参会者列表
        /// </summary>
        [Description("查看参会者列表")]
        JoinCanList = 71,
        /// <summary>
        /// 添加参会者
        /// </summary>
        [Description("添加参会者")]
        JoinAdd = 72,
        /// <summary>
        /// 修改参会者
        /// </summary>
        [Description("修改参会者")]
        JoinEdit = 73,
        /// <summary>
        /// 删除参会者
        /// </summary>
        [Description("删除参会者")]
        JoinDelete = 74,
        /// <summary>
        /// 参会者导出
        /// </summary>
        [Description("参会者导出")]
        JoinExport = 75,
        /// <summary>
        /// 设置签到状态
        /// </summary>
        [Description("设置签到状态")]
        JoinSetSign = 76,
        /// <summary>
        /// 设置付款状态
        /// </summary>
        [Description("设置付款状态")]
        JoinSetPay = 77,
        /// <summary>
        /// 发送电子票/来宾短信提醒
        /// </summary>
        [Description("发送电子票/来宾短信提醒")]
        SendMsg = 78,
        /// <summary>
        /// 打印
        /// </summary>
        [Description("打印")]
        Print = 79,
        #endregion

        // Names other parts use for the values above.
        CanViewEventList = EventList,
        /// <summary>
        /// Each Can* alias has the same number as the member it names, so comparing values treats
        /// them as one member. When a value has more than one name, Enum.ToString and Enum.GetName
        /// return one of those names, and which one is not defined. A lookup that finds the
        /// Description attribute through that name may therefore reach an alias that has none.
        /// </summary>
        CanAddEvent = EventAdd,
        CanEditEvent = EventEdit,
        CanDeleteEvent = EventDelete,
        CanManageJoiner = JoinList,
        CanViewJoinerList = JoinCanList,
        CanAddJoiner = JoinAdd,
        CanEditJoiner = JoinEdit,
        CanDeleteJoiner = JoinDelete,
        CanExportJoiner = JoinExport,
        CanEditSignStatus = JoinSetSign,
        CanEditPaymentStatus = JoinSetPay,
        CanSendMsgEmail = SendMsg,
        CanPrintJoinerBadge = Print,
        /// <summary>
        /// 胸卡管理 is a third name for 79, along with Print and CanPrintJoinerBadge.
        /// </summary>
        胸卡管理 = Print,
    }
}

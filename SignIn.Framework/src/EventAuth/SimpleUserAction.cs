/*
 * Maps administrator permission roles to describable user actions.
 * UserActionConverter.DefaultConverter is built once. Its constructor walks every declared name of
 * EventAdminRole and then OtherAdminRole, storing for each the name, the numeric value, and
 * Chinese texts for description, behavior and data type. Lookups scan that list in insertion order
 * to turn a name into a value, a value into a name, or a name into a SimpleUserAction. Callers
 * such as UserAuthorizeChecker pass that SimpleUserAction on as an IUserAction.
 */
using System;
using SignIn.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.EventArgs;

namespace SignIn.Framework.EventAuth
{

   /// <summary>
   /// Plain data holder for one action; its four settable strings are filled by ConvertToUserAction
   /// from the stored texts.
   /// </summary>
   public class SimpleUserAction:IUserAction
    {
        /// <summary>
        /// 操作名
        /// </summary>
        public string ActionName { get; set; }
        /// <summary>
        /// 操作描术
        /// </summary>
        public string ActionDescription { get; set; }
       
        /// <summary>
        /// The verb of the action, such as 查看 or 删除, kept separate from the data type it acts on.
        /// </summary>
        public string ActionBehavior { get; set; }
        /// <summary>
        /// 操作的数据类型
        /// </summary>
        public string ActionDataType { get; set; }
    }

    public class UserActionConverter
    {
        /// <summary>
        /// The constructor is private, so this is the only instance, and all callers share the one
        /// list filled when the type is initialized.
        /// </summary>
        public static readonly UserActionConverter DefaultConverter = new UserActionConverter();

        /// <summary>
        /// Entries from both enums share this list, with EventAdminRole entries first. Lookups take
        /// the first match, so a name or number present in both enums resolves to the
        /// EventAdminRole entry.
        /// </summary>
        private readonly List<ActionInfo> _actionInfos = new List<ActionInfo>();

        /// <summary>
        /// One role's identity (name, value, owning enum type) plus its three display texts.
        /// </summary>
        private class ActionInfo
        {
            public string ActionName { get; private set; }
            public int ActionValue { get; private set; }
            public string ActionDescription { get; set; }
            public string ActionBehavior { get; set; }
            public string ActionDataType { get; set; }
            public Type OwnerRoleType { get; private set; }

            public static ActionInfo GetActionInfo(EventAdminRole role)
            {
                // ActionName is the enum member's name and ActionValue its underlying integer. For
                // example, EventAdminRole.CanAddEvent gets ActionName "CanAddEvent".
                var info = new ActionInfo { ActionName = role.ToString(), ActionValue = (int)role, OwnerRoleType = typeof(EventAdminRole) };
                // A role with no case below keeps null behavior, data type and description.
                switch (role)
                {
                    case EventAdminRole.CanViewEventList:
                        info.ActionBehavior = "查看";
                        info.ActionDataType = "会议列表";
                        info.ActionDescription = "会议列表";
                        break;
                    case EventAdminRole.CanAddEvent:
                        info.ActionBehavior = "添加";
                        info.ActionDataType = "会议";
                        info.ActionDescription = "添加会议";
                        break;
                    case EventAdminRole.CanEditEvent:
                        info.ActionBehavior = "编辑";
                        info.ActionDataType = "会议";
                        info.ActionDescription = "编辑会议";
                        break;
                    case EventAdminRole.CanDeleteEvent:
                        info.ActionBehavior = "删除";
                        info.ActionDataType = "会议";
                        info.ActionDescription = "删除会议";
                        break;
                    // CanManageJoiner falls through to the same texts as CanViewJoinerList, so
                    // both read as viewing the attendee list.
                    case EventAdminRole.CanManageJoiner:
                    case EventAdminRole.CanViewJoinerList:
                        info.ActionDescription = "查看参会者列表";
                        info.ActionBehavior = "查看";
                        info.ActionDataType = "参会者列表";
                        break;
                    case EventAdminRole.CanAddJoiner:
                        info.ActionBehavior = "添加";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "添加参会者";
                        break;
                    case EventAdminRole.CanEditJoiner:
                        info.ActionBehavior = "编辑";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "编辑参会者";
                        break;
                    case EventAdminRole.CanDeleteJoiner:
                        info.ActionBehavior = "删除";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "删除参会者";
                        break;
                    case EventAdminRole.CanExportJoiner:
                        info.ActionBehavior = "导出";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "导出参会者";
                        break;
                    case EventAdminRole.CanEditSignStatus:
                        info.ActionBehavior = "修改签到状态";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "修改签到状态";
                        break;
                    case EventAdminRole.CanEditPaymentStatus:
                        info.ActionBehavior = "修改付款状态";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "修改付款状态";
                        break;
                    case EventAdminRole.CanSendMsgEmail:
                        info.ActionBehavior = "发送短信/电子票";
                        info.ActionDataType = "短信/邮件";
                        info.ActionDescription = "发送短信/电子票";
                        break;
                    case EventAdminRole.CanPrintJoinerBadge:
                        info.ActionBehavior = "打印";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "打印参会者胸卡";
                        break;
                }
                return info;
            }

            /// <summary>
            /// Builds entries the same way for the second role enum, with OwnerRoleType set to
            /// OtherAdminRole. Members without a case here also keep null texts.
            /// </summary>
            public static ActionInfo GetActionInfo(OtherAdminRole role)
            {
                var info = new ActionInfo { ActionName = role.ToString(), ActionValue = (int)role, OwnerRoleType = typeof(OtherAdminRole) };
                switch (role)
                {
                    case OtherAdminRole.CanViewCheckRecords:
                        info.ActionBehavior = "查看";
                        info.ActionDataType = "签到记录";
                        info.ActionDescription = "查看签到记录";
                        break;
                    case OtherAdminRole.CanExprotCheckRecords:
                        info.ActionBehavior = "导出";
                        info.ActionDataType = "签到记录";
                        info.ActionDescription = "导出签到记录";
                        break;
                    case OtherAdminRole.CanSetSignDevice:
                        info.ActionBehavior = "添加/修改";
                        info.ActionDataType = "签到点";
                        info.ActionDescription = "设置签到点";
                        break;
                    case OtherAdminRole.CanSetBadgePrintStyle:
                        info.ActionBehavior = "添加/修改";
                        info.ActionDataType = "胸卡模板";
                        info.ActionDescription = "设置胸卡模板";
                        break;
                    case OtherAdminRole.CanSetPublicScreen:
                        info.ActionBehavior = "添加/修改";
                        info.ActionDataType = "扩展屏样式";
                        info.ActionDescription = "设置扩展屏样式";
                        break;
                    case OtherAdminRole.CanViewCheckCenter:
                        info.ActionBehavior = "查看";
                        info.ActionDataType = "签到控制台";
                        info.ActionDescription = "查看签到控制台";
                        break;
                    case OtherAdminRole.CanSignIn:
                        info.ActionBehavior = "执行签到";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "执行签到";
                        break;
                    case OtherAdminRole.CanSetRoomAssigned:
                        info.ActionBehavior = "分配房间";
                        info.ActionDataType = "参会者";
                        info.ActionDescription = "分配房间";
                        break;
                }
                return info;
            }
        }

        /// <summary>
        /// The list is filled here and only read afterwards.
        /// </summary>
        private UserActionConverter()
        {
            InitActionRoleMap();
        }

        /// <summary>
        /// 初始化操作角色映射
        /// </summary>
        private void InitActionRoleMap()
        {
            lock (this)
            {
                //会议管理相关
                var hyEnumType = typeof(EventAdminRole);
                // GetNames yields each declared name, and Enum.Parse turns it back into the member
                // so ActionInfo can read its value and texts.
                var names = Enum.GetNames(hyEnumType);
                foreach (var aname in names)
                {
                    var actionInfo = ActionInfo.GetActionInfo((EventAdminRole)Enum.Parse(hyEnumType, aname));
                    _actionInfos.Add(actionInfo);
                }

                // These are added after every EventAdminRole entry, which fixes the first-match
                // order used by all lookups.
                var baoEnumType = typeof(OtherAdminRole);
                var anames = Enum.GetNames(baoEnumType);
                foreach (var aname in anames)
                {
                    var actionInfo = ActionInfo.GetActionInfo((OtherAdminRole)Enum.Parse(baoEnumType, aname));
                    _actionInfos.Add(actionInfo);
                }
            }
        }



       

        /// <summary>
        /// Looks up the name case-insensitively. For example, "canaddevent" returns the integer of
        /// EventAdminRole.CanAddEvent, while an unknown or null name returns -1.
        /// </summary>
        public int ConvertToActionValue(string actionName)
        {
            lock (_actionInfos)
            {
                var info = _actionInfos.FirstOrDefault(t => t.ActionName.Equals(actionName, StringComparison.OrdinalIgnoreCase));
                return (info != null) ? info.ActionValue : -1;
            }
        }

        /// <summary>
        /// Looks up by integer. Both enums share the list, so a value used by both returns the
        /// EventAdminRole name. A value found in neither returns an empty string.
        /// </summary>
        public string ConvertToActionName(int actionValue)
        {
            lock (_actionInfos)
            {
                var info = _actionInfos.FirstOrDefault(t => t.ActionValue == actionValue);
                return (info != null) ? info.ActionName : "";
            }
        }

        /// <summary>
        /// Returns null for an unknown name. Otherwise it returns a new SimpleUserAction copying
        /// the stored texts, with ActionName in the enum's own casing even if the caller's casing
        /// differs. A non-blank actionDescription replaces the stored description; an empty or
        /// whitespace-only one keeps the stored text, e.g. 添加会议 for CanAddEvent.
        /// </summary>
        public IUserAction ConvertToUserAction(string actionName, string actionDescription="")
        {
            var info = _actionInfos.FirstOrDefault(t => t.ActionName.Equals(actionName, StringComparison.OrdinalIgnoreCase));
            return info == null ? null : new SimpleUserAction { ActionName = info.ActionName, ActionDescription = string.IsNullOrWhiteSpace(actionDescription) ? info.ActionDescription : actionDescription, ActionBehavior = info.ActionBehavior, ActionDataType = info.ActionDataType };
        }
    }
}

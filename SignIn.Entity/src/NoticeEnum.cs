/*
 * Groups the enums that classify notices: the business a notice belongs to, its importance, the
 * send status of a delivery, and the review and processing status of a notice as a whole.
 */
using System.ComponentModel;

namespace SignIn.Entity
{
    /// <summary>
    /// 通知相关的枚举
    /// </summary>
    public class NoticeEnum
    {
        /// <summary>
        /// 业务类型
        /// </summary>
        public enum NoticeBusinessType
        {
            /// <summary>
            /// Values are explicit and spaced by tens, so the stored numbers stay fixed if members
            /// are reordered.
            /// </summary>
            Event = 0,
            Company = 10,
            User = 20,
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public enum NoticeImportance
        {
            GuangGao = 0,
            User = 10,
            System = 20,
        }

        /// <summary>
        /// 发送状态
        /// </summary>
        public enum NoticePostStatus
        {
            /// <summary>
            /// The Description text is display metadata read through reflection; it does not change
            /// the member's numeric value.
            /// </summary>
            [Description("待处理")]
            Waiting = 0,
            [Description("执行中")]
            Executing = 5,
            [Description("审核中")]
            SubmitToSupplier = 8,
            [Description("发送失败")]
            Fail = 10,
            [Description("不需要发送")]
            None = 20,
            [Description("发送成功")]
            Sucess = 30,
        }

        /// <summary>
        /// 处理流程状态
        /// </summary>
        public enum NoticeProcessStatus
        {
            [Description("待审核")]
            WaitReview = 0,
            [Description("审核失败")]
            ReviewFail = 20,
            [Description("审核成功")]
            ReviewSuc = 30,
            [Description("处理中")]
            Working = 40,
            [Description("暂停中")]
            WorkingStop = 45,
            [Description(" 发送完毕")]
            WorkingFinish = 50,
            [Description("发送成功")]
            CompleteAll = 60,
        }

        /// <summary>
        /// 主题类型
        /// </summary>
        public enum NoticeTopicType
        {
            RegisterSMS = 1,
            RegisterEmail = 2,
            PassWordEmail = 3,
            JoinUserSMS = 20,
            JoinUsersEmail = 21,
            JoinUserQrCode = 22,
            JoinUsersEmail_Market = 23,
            AfterEventEmail = 30,
            hyUserSMS = 100,
            hyUserEmail = 101,
            hyUserSmsAndEmail = 102,
            RemindJoinUser_Reminder = 200,
            RemindJoinUser_Auditing = 201,
            RemindJoinUser_AuditingSucceed = 202,
            RemindJoinUser_AuditingRefuse = 203,
            RemindJoinUser_ReminderPayment = 204,
            Manage_EventAdminManageSet = 301,
            Remind_Sponsor_JoinUserSuccess = 2000,
            ScrmSMS = 3000,
            SubscribeSMS = 4000,
        }
    }
}

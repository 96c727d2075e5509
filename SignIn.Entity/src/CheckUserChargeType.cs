using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;


namespace SignIn.Entity
{
    /// <summary>
    /// 检查用户收费类型
    /// </summary>
    public enum CheckUserChargeType
    {
        /// <summary>
        /// Values are powers of two, so several charge types can be ORed into one mask, e.g. SignIn
        /// | SendSms = 5.
        /// </summary>
        SignIn = 0x1,
        SendElectronicTicket = 0x2,
        SendSms = 0x4,
        DistributeRoomVersion = 0x8,
    }

    public enum EventCompanyType
    {
        主办方 = 0,
        承办方 = 1,
        支持媒体 = 2,
        赞助方 = 3,
        协办方 = 4
    }

    /// <summary>
    /// 实体宿主
    /// </summary>
    public enum EntityHost
    {
        User = 1,

        Event = 2,

        EventJoin = 3,

        Spot = 4,

        Device = 5,
    }

    [DataContract]
    public enum MessageCodeType
    {
        /// <summary>
        /// The only non-zero code is negative: -10.
        /// </summary>
        默认 = 0,
        畅想包数量不足 = -10,
        // Names the other parts use for these values.
        Normal = 默认,
        CanSignInJoinsCounterOverLimited = 畅想包数量不足,
    }

    /// <summary>
    /// 签到方向
    /// </summary>
    public enum SignInDirection
    {
        /// <summary>
        /// None (0) means no direction. In and Out use single bits.
        /// </summary>
        None = 0x0,
        In = 0x1,
        Out = 0x2,
        // Names the other parts use for these values.
        Default = None,
        NoDirection = None,
        SignIn = In,
        Sign = In,
        InDirection = In,
        OutDirection = Out,
        Leave = Out,
        Exit = Out,
        OUT = Out,
    }

    /// <summary>
    /// 签到来源
    /// </summary>
    public enum SignFromTypeEnum
    {
        None = 0,

        OnLineSignIn = 1,

        OffLineSignIn = 2,

        WeiXinSignIn = 3,

        /// <summary>
        /// 自动签到
        /// </summary>
        AutoSignIn = 4,

        /// <summary>
        /// Values are persisted as numbers. Append new sources with new numbers rather than
        /// renumbering.
        /// </summary>
        SelectSignIn = 5,
        // Names the other parts use for these values.
        Automatic = AutoSignIn,
        Auto = AutoSignIn,
        Card = OnLineSignIn,
        Online = OnLineSignIn,
        Client = OffLineSignIn,
        Local = OffLineSignIn,
    }


    /// <summary>
    /// 打印卡片状态
    /// </summary>
    public enum PrintCardStatus
    {

        /// <summary>
        /// 未打印
        /// </summary>
        未打印 = 0x1,
        /// <summary>
        /// 等待打印
        /// </summary>
        等待打印 = 0x2,
        /// <summary>
        /// 正在打印
        /// </summary>
        正在打印 = 0x4,

        /// <summary>
        /// 取消打印
        /// </summary> 
        取消打印 = 0x8,

        /// <summary>
        /// 打印成功
        /// </summary>
        打印成功 = 0x10,
        /// <summary>
        /// 打印失败
        /// </summary>
        打印失败 = 0x20,
        // Names the other parts use for these values.
        Wait = 等待打印,
        Process = 正在打印,
        Completed = 打印成功,
        打印完成 = 打印成功,
        Error = 打印失败,
        Failure = 打印失败,
    }

    /// <summary>
    /// 打印任务中参会者的状态：Locked 为锁定待打印，PrintTaskManager 只排队打印此状态的参会者
    /// </summary>
    public enum PrintTaskUserStatus
    {
        Locked = PrintCardStatus.等待打印,
    }

    /// <summary>
    /// 扫描失败的类型
    /// </summary>
    public enum ScanFailedType
    {
        /// <summary>
        /// These are plain sequential codes, not flags: NotAllow (3) equals Exception | NotFound,
        /// so they must not be combined.
        /// </summary>
        None = 0x0,

        Exception = 0x1,

        NotFound = 0x2,

        NotAllow = 0x3,

        UpperLimit = 0x4,
        // Names the other parts use for these values.
        SpotReachedMaxScanCount = UpperLimit,
        PeopleReachedMaxCount = UpperLimit,
    }

    /// <summary>
    /// 分组类型
    /// </summary>
    public enum SpotGroupType
    {
        None = 0,
        /// <summary>
        /// 按照日起时间
        /// </summary>
        Date = 1,

        /// <summary>
        /// 按照会议进行的地点，分为省、市、区
        /// </summary>
        Address = 2,

        /// <summary>
        /// 按照自定义
        /// </summary>
        Custom = 3,
        // Names the other parts use for these values.
        NotInGroup = None,
        UnCustomGroup = None,
        SignInDate = Date,
        DateGroup = Date,
        AddressGroup = Address,
        Custome = Custom,
        General = Custom,
        DefaultGroup = Custom,
    }

    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// 未开始
        /// </summary>
        None = 0,
        /// <summary>
        /// 已开始
        /// </summary>
        Waitting = 1,
        /// <summary>
        /// 执行中
        /// </summary>
        Running = 2,
        /// <summary>
        /// 成功
        /// </summary>
        Successed = 3,
        /// <summary>
        /// 失败
        /// </summary>
        Failed = 4,
        /// <summary>
        /// 已取消
        /// </summary>
        Cancelled = 5,
        // Names the other parts use for these values.
        Handling = Running,
        HandleSuccess = Successed,
        Success = Successed,
        Sucessed = Successed,
        Completed = Successed,
        HandleFailure = Failed,
        Cancel = Cancelled,
        Canceled = Cancelled,
    }

    /// <summary>
    /// 任务进度状态
    /// </summary>
    public enum TaskProcessStatus
    {
        /// <summary>
        /// 未开始
        /// </summary>
        None = 0,
        /// <summary>
        /// 执行中
        /// </summary>
        Executing = 10,
        /// <summary>
        /// 成功
        /// </summary>
        Success = 20,
        /// <summary>
        /// 失败
        /// </summary>
        Fail = 30,
        // Names the other parts use for these values.
        Completed = Success,
        Exception = Fail,
    }
}

/*
 * Describes one field of an event's registration form: its key, variable name, label, control
 * type, option text, default value, sort order, and flags for needed, unique and admin-only.
 * Instances can be written by data-contract serializers and MongoDB, and the copy constructor
 * duplicates one member by member. The class also exposes shared built-in fields, each flagged
 * IsClientSystem, with fixed FieldName keys. Their SortId values are grouped by name: 521-523 for
 * the PinYin names, 531-533 for Channel*, 541-544 for Contact* and the face-image fields, 551-553
 * for payment, 570 for SignImagePath, 600-601 for JoinCate* and 700-702 for Ticket*. EventTitle,
 * CodeImage and the other image and text fields leave SortId at 0.
 */
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.Common.Enums;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 调查问卷定义
    /// </summary>
    [Serializable]
    [DataContract]
    public class CLEventUserJoinField
    {
        /// <summary>
        /// Leaves every member at its default: FieldId 0, SortId 0, strings null, flags false, and
        /// FieldType at the enum's zero value.
        /// </summary>
        public CLEventUserJoinField()
        {
        }

        /// <summary>
        /// Copies each data-contract member from clone. Every copied member is a string, number,
        /// boolean or enum, so the copy shares no mutable state with the source and can be changed
        /// freely. IsClientSystem has no DataMember and is not copied, so it stays false on the new
        /// instance even when the source is one of the built-in fields below.
        /// </summary>
        public CLEventUserJoinField(CLEventUserJoinField clone)
        {
            // A null clone is accepted and yields the same all-default object as the parameterless
            // constructor.
            if (clone != null)
            {
                this.FieldId = clone.FieldId;
                this.FieldName = clone.FieldName;
                this.DisplayName = clone.DisplayName;
                this.FieldType = clone.FieldType;
                this.Options = clone.Options;
                this.DefaultValue = clone.DefaultValue;
                this.SortId = clone.SortId;
                this.Description = clone.Description;
                this.IsNeeded = clone.IsNeeded;
                this.IsUnique = clone.IsUnique;
                this.OnlyForAdmin = clone.OnlyForAdmin;

                // ExtraObject is an opaque string that is carried through copying and
                // serialization; nothing in this class reads it.
                this.ExtraObject = clone.ExtraObject;
            }
        }

        /// <summary>
        /// FieldId is tagged as the business primary key. None of the built-in static fields sets
        /// it, so they all have FieldId 0 and differ only by FieldName.
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [DataMember]
        public long FieldId
        {
            get;
            set;
        }

        /// <summary>
        /// 变量名称
        /// </summary>
        [DataMember]
        public string FieldName
        {
            get;
            set;
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// 控件类型
        /// </summary>
        [DataMember]
        public HYEnum.EventCustomFieldType FieldType
        {
            // FieldType picks the input control. Built-in fields such as EventTitleField and
            // CodeImageField never set it and so carry the enum's zero value.
            get;
            set;
        }

        /// <summary>
        /// 枚举值
        /// </summary>
        [DataMember]
        public string Options
        {
            // Options holds the whole choice list as one string; this class does not split or
            // parse it.
            get;
            set;
        }

        /// <summary>
        /// 默认值
        /// </summary>
        [DataMember]
        public string DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// 排序
        /// </summary>
        [DataMember]
        public int SortId
        {
            // SortId orders fields, but ties occur. ValidationEventUserJoinImage,
            // BakEventUserJoinImage, FaceStatus and FaceMessage all use 544, so SortId alone gives
            // those four no fixed order among themselves.
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 是否需要复选
        /// </summary>
        [DataMember]
        public bool IsNeeded
        {
            // A field created without setting IsNeeded, IsUnique or OnlyForAdmin has all three
            // false.
            get;
            set;
        }

        /// <summary>
        /// 是否必须唯一,将通过此列进行查重
        /// </summary>
        [DataMember]
        public bool IsUnique
        {
            get;
            set;
        }

        /// <summary>
        /// 仅项目组可见
        /// </summary>
        [DataMember]
        public bool OnlyForAdmin
        {
            get;
            set;
        }

        [DataMember]
        public string ExtraObject
        {
            get;
            set;
        }

        /// <summary>
        /// 是否是已知的自定义字段，在sqlite中保存时，要特殊处理保存时是单独保存到一列
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public bool IsClientSystem
        {
            // IsClientSystem has no DataMember and is marked BsonIgnore, so it is kept only in
            // memory. It is true on every built-in static field, and it stays false on objects
            // built with either constructor unless a caller sets it.
            get;
            set;
        }

        /// <summary>
        /// 操作跟踪RFID码
        /// </summary>
        public static readonly CLEventUserJoinField OperateTrackBoundField =
            new CLEventUserJoinField()
            {
                FieldName = "OperateTrackBoundField",
                DisplayName = "操作RFID码",
                FieldType = HYEnum.EventCustomFieldType.Radio,IsClientSystem=true
            };

        /// <summary>
        /// 会议名称
        /// </summary>
        public static readonly CLEventUserJoinField EventTitleField = new CLEventUserJoinField() { DisplayName = "会议标题", FieldName = "EventTitle" ,IsClientSystem=true};

        /// <summary>
        /// 签到二维码
        /// </summary>
        public static readonly CLEventUserJoinField CodeImageField = new CLEventUserJoinField() { DisplayName = "二维码", FieldName = "CodeImage", IsClientSystem = true };

        /// <summary>
        /// 行片二维码
        /// </summary>
        public static readonly CLEventUserJoinField CardImageField = new CLEventUserJoinField() { DisplayName = "名片二维码", FieldName = "CardImage", IsClientSystem = true };

        /// <summary>
        /// 签到条形码
        /// </summary>
        public static readonly CLEventUserJoinField BarCodeImageField = new CLEventUserJoinField() { DisplayName = "条形码", FieldName = "BarCodeImage", IsClientSystem = true };

        /// <summary>
        /// 自定义文字
        /// </summary>
        public static readonly CLEventUserJoinField CustomTextField = new CLEventUserJoinField() { FieldName = "CustomText", DisplayName = "自定义文字", IsClientSystem = true };

        /// <summary>
        /// 自定义图片
        /// </summary>
        public static readonly CLEventUserJoinField CustomImageField = new CLEventUserJoinField() { FieldName = "CustomImage", DisplayName = "自定义图片", IsClientSystem = true };

        /// <summary>
        /// 票种
        /// </summary>
        public static readonly CLEventUserJoinField TicketTitleField = new CLEventUserJoinField() { FieldName = "TicketTitle", DisplayName = "票种", SortId = 700, FieldType = HYEnum.EventCustomFieldType.SingleTextBox, IsClientSystem = true };

        /// <summary>
        /// 票种ID
        /// </summary>
        public static readonly CLEventUserJoinField TicketIdField = new CLEventUserJoinField() { FieldName = "TicketId", DisplayName = "票种编号", SortId = 701, FieldType = HYEnum.EventCustomFieldType.SingleTextBox, IsClientSystem = true };

        /// <summary>
        /// 票种价格
        /// </summary>
        public static readonly CLEventUserJoinField TicketPriceField = new CLEventUserJoinField() { FieldName = "TicketPrice", DisplayName = "票种价格", SortId = 702, FieldType = HYEnum.EventCustomFieldType.SingleTextBox, IsClientSystem = true };

        /// <summary>
        /// 通道
        /// </summary>
        public static readonly CLEventUserJoinField JoinCateNameField = new CLEventUserJoinField() { FieldName = "JoinCateName", DisplayName = "通道", SortId = 600, FieldType = HYEnum.EventCustomFieldType.SingleTextBox, IsClientSystem = true };

        /// <summary>
        /// 通道Id
        /// </summary>
        public static readonly CLEventUserJoinField JoinCateIdField = new CLEventUserJoinField() { FieldName = "JoinCateId", DisplayName = "通道编号", SortId = 601, FieldType = HYEnum.EventCustomFieldType.SingleTextBox, IsClientSystem = true };

        /// <summary>
        /// 拼音姓 
        /// </summary>
        public static readonly CLEventUserJoinField FirstNamePyField = new CLEventUserJoinField() { FieldName = "FirstNamePinYin", DisplayName = "拼音姓", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 521, IsClientSystem = true };

        /// <summary>
        /// 拼音名
        /// </summary>
        public static readonly CLEventUserJoinField LastNamePyField = new CLEventUserJoinField() { FieldName = "LastNamePinYin", DisplayName = "拼音名", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 522, IsClientSystem = true };

        /// <summary>
        /// 拼音姓名
        /// </summary>
        public static readonly CLEventUserJoinField FullNamePyField = new CLEventUserJoinField() { FieldName = "FullNamePinYin", DisplayName = "拼音姓名", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 523, IsClientSystem = true };

        /// <summary>
        /// 渠道名称
        /// </summary>
        public static readonly CLEventUserJoinField ChannelNameField = new CLEventUserJoinField() { FieldName = "ChannelName", DisplayName = "推广渠道", SortId = 531, FieldType = HYEnum.EventCustomFieldType.Radio, IsClientSystem = true };

        /// <summary>
        /// 渠道码
        /// </summary>
        public static readonly CLEventUserJoinField ChannelCodeField = new CLEventUserJoinField() { FieldName = "ChannelCode", DisplayName = "推广渠道码", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 532, IsClientSystem = true };

        /// <summary>
        /// 渠道ID
        /// </summary>
        public static readonly CLEventUserJoinField ChannelIdField = new CLEventUserJoinField() { FieldName = "ChannelID", DisplayName = "渠道Id", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 533, IsClientSystem = true };

        /// <summary>
        /// 报名联系人姓名
        /// </summary>
        public static readonly CLEventUserJoinField ContactRealNameField = new CLEventUserJoinField() { FieldName = "ContactName", DisplayName = "联系人姓名", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 541, IsClientSystem = true };

        /// <summary>
        /// 报名联系人手机
        /// </summary>
        public static readonly CLEventUserJoinField ContactMobilePhoneField = new CLEventUserJoinField() { FieldName = "ContactMobilePhone", DisplayName = "联系人电话", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 542, IsClientSystem = true };

        /// <summary>
        /// 报名联系人邮箱
        /// </summary>
        public static readonly CLEventUserJoinField ContactEmailField = new CLEventUserJoinField() { FieldName = "ContactEmail", DisplayName = "联系人邮箱", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 543, IsClientSystem = true };

        /// <summary>
        /// 支付方式
        /// </summary>
        public static readonly CLEventUserJoinField OrderPayTypeField = new CLEventUserJoinField() { FieldName = "OrderPayType", DisplayName = "支付方式", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 551, IsClientSystem = true };

        /// <summary>
        /// 支付金额
        /// </summary>
        public static readonly CLEventUserJoinField RealPayMoneyField = new CLEventUserJoinField() { FieldName = "RealPayMoney", DisplayName = "实收金额", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 552, IsClientSystem = true };

        /// <summary>
        /// 支付备注
        /// </summary>
        public static readonly CLEventUserJoinField RealPayRemarkField = new CLEventUserJoinField() { FieldName = "RealPayRemark", DisplayName = "实收备注", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 553, IsClientSystem = true };

        /// <summary>
        /// 观众人脸头像URL地址
        /// </summary>
        public static readonly CLEventUserJoinField ValidationEventUserJoinImageField = new CLEventUserJoinField() { FieldName = "ValidationEventUserJoinImage", DisplayName = "头像上传", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 544, IsClientSystem = true };

        /// <summary>
        /// 观众人脸头像URL地址
        /// </summary>
        public static readonly CLEventUserJoinField BakEventUserJoinImageField = new CLEventUserJoinField() { FieldName = "BakEventUserJoinImage", DisplayName = "备份头像Url", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 544, IsClientSystem = true };

        /// <summary>
        /// 观众人头像审核结果
        /// </summary>
        public static readonly CLEventUserJoinField FaceStatusField = new CLEventUserJoinField() { FieldName = "FaceStatus", DisplayName = "人脸审核状态", FieldType = HYEnum.EventCustomFieldType.SingleTextBox, SortId = 544, IsClientSystem = true };

        /// <summary>
        /// 观众人头像审核错误结果
        /// </summary>
        public static readonly CLEventUserJoinField FaceMessageField = new CLEventUserJoinField() { FieldName = "FaceMessage", DisplayName = "人脸审核错误信息", FieldType = HYEnum.EventCustomFieldType.Radio, SortId = 544, IsClientSystem = true };

        /// <summary>
        /// Like every built-in instance here, this is one shared object. readonly fixes only the
        /// reference; its properties stay settable, and any change is seen by all code that reads
        /// the field, so a variant needs a copy made through the clone constructor. It is the only
        /// built-in field whose type is Image.
        /// </summary>
        public static readonly CLEventUserJoinField SignImagePathField = new CLEventUserJoinField() { FieldName = "SignImagePath", DisplayName = "签名", FieldType = HYEnum.EventCustomFieldType.Image, SortId = 570, IsClientSystem = true };
    }
}

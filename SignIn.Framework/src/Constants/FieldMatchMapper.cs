/*
 * Maps column titles to entity field names and groups field names under headings. Most titles are
 * Chinese, in both simplified and traditional spellings, and a few are uppercase English words.
 * TryMatchField uppercases a title, looks it up in the title map and then rejects any target
 * listed in NotAllowImportFieldNames. GetFieldCurrentDisplayName runs the map the other way, from
 * field to title, and the grouping table feeds GetSystemFieldGroups and
 * GetGroupedFieldsByGroupName. All tables are static and built once when the type initializes, so
 * a duplicate key in any of them makes every member fail with TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Framework.Resource;

namespace SignIn.Framework.Constants
{
    public static class FieldMatchMapper
    {
        /// <summary>
        /// Titles are looked up after being uppercased, and the dictionary uses the default
        /// ordinal, case-sensitive comparer, so English keys must be stored in uppercase: a key
        /// written as "Email" could never match, since "email" becomes "EMAIL". Chinese characters
        /// have no case and pass through unchanged. Many titles may share one field name, but each
        /// key may appear only once. Titles are matched whole with no trimming, so " 姓名" with a
        /// leading space finds nothing.
        /// </summary>
        private static readonly IDictionary<string, string> Mapper = new Dictionary<string, string>
        {
            #region 映射

            { "姓名", "RealName" },
            { "名称", "RealName" },
            { "名稱", "RealName" },
            { "NAME", "RealName" },
            { "参会人姓名", "RealName" },
            { "參會人姓名", "RealName" },
            { "参会者姓名", "RealName" },
            { "參會者姓名", "RealName" },
            { "来宾姓名", "RealName" },
            { "來賓姓名", "RealName" },
            { "邮箱", "Email" },
            { "郵箱", "Email" },
            { "MAIL", "Email" },
            { "EMAIL", "Email" },
            { "手机", "Mobile" },
            { "手機", "Mobile" },
            { "手机号", "Mobile" },
            { "手機號", "Mobile" },
            { "手机号码", "Mobile" },
            { "手機號碼", "Mobile" },
            { "移动电话", "Mobile" },
            { "移動電話", "Mobile" },
            { "MOBILE", "Mobile" },
            { "CELLPHONE", "Mobile" },
            { "MOBILEPHONE", "Mobile" },

            { "性别", "SexEx"},
            { "性別", "SexEx"},
            { "SEX", "SexEx"},
            { "GENDER", "SexEx"},

            { "国家", "CountryEx"},
            { "國家", "CountryEx"},
            { "COUNTRY", "CountryEx"},

            { "省份", "ProvinceEx"},

            { "城市", "CityEx"},

            { "语种", "LanguageEx"},
            { "語種", "LanguageEx"},
            { "语言", "LanguageEx"},
            { "語言", "LanguageEx"},

            { "身高", "Height"},
            { "备用邮箱", "Email2" },
            { "備用郵箱", "Email2" },
            { "备用手机", "Mobile2" },
            { "備用手機", "Mobile2" },
            { "用户分组", "UserGroup"},
            { "用戶分組", "UserGroup"},
            { "客户编号", "CustomNo"},
            { "客戶編號", "CustomNo"},
            { "证件类型", "IdCardType"},
            { "證件類型", "IdCardType"},
            { "身份证号", "IdCardNo"},
            { "身份證號", "IdCardNo"},
            { "身份证", "IdCardNo"},
            { "身份證", "IdCardNo"},
            { "身份证号码", "IdCardNo"},
            { "身份證號碼", "IdCardNo"},
            { "证件号码", "IdCardNo"},
            { "證件號碼", "IdCardNo"},
            { "标识卡号", "TrackingCode"},
            { "標識卡號", "TrackingCode"},
            { "跟踪码", "TrackingCode"},
            { "跟蹤碼", "TrackingCode"},
            { "手环号", "TrackingCode"},
            { "手環號", "TrackingCode"},
            { "手环编号", "TrackingCode"},
            { "手環編號", "TrackingCode"},
            { "手环号码", "TrackingCode"},
            { "手環號碼", "TrackingCode"},
            { "胸牌编号", "TrackingCode"},
            { "胸牌編號", "TrackingCode"},
            { "胸牌号码", "TrackingCode"},
            { "胸牌號碼", "TrackingCode"},
            { "胸卡编号", "TrackingCode"},
            { "胸卡編號", "TrackingCode"},
            { "胸卡号码", "TrackingCode"},
            { "胸卡號碼", "TrackingCode"},

            { "票种编号", "TicketId" },
            { "票種編號", "TicketId" },

            { "票种", "TicketTitle"},
            { "票種", "TicketTitle"},
            { "票种名称", "TicketTitle"},
            { "票種名稱", "TicketTitle"},
            { "票种价格", "TicketPrice"},
            { "票種價格", "TicketPrice"},
            { "票价", "TicketPrice"},
            { "票價", "TicketPrice"},
            { "通道", "JoinCateName"},
            { "通道名称", "JoinCateName"},
            { "通道名稱", "JoinCateName"},
            { "QQ号码", "QQ"},
            { "QQ號碼", "QQ"},
            { "MSN", "MSN"},
            { "微博账号", "Weibo"},
            { "微博賬號", "Weibo"},
            { "头像", "EventUserJoinImage"},
            { "照片", "EventUserJoinImage"},
            { "相片", "EventUserJoinImage"},
            { "证件照", "EventUserJoinImage"},
            { "證件照", "EventUserJoinImage"},
            { "证件照片", "EventUserJoinImage"},
            { "證件照片", "EventUserJoinImage"},
            { "名片", "CardImagePath"},
            { "名片图片", "CardImagePath"},
            { "名片圖片", "CardImagePath"},
            { "名片图片链接", "CardImagePath"},
            { "名片圖片鏈接", "CardImagePath"},
            { "签名", "SignImagePath"},
            { "簽名", "SignImagePath"},
            { "签名图片", "SignImagePath"},
            { "簽名圖片", "SignImagePath"},
            { "签名图片链接", "SignImagePath"},
            { "簽名圖片鏈接", "SignImagePath"},
            { "衣服尺寸", "ClothingSize"},
            { "衣服尺寸2", "ClothingSize2"},
            { "服务人员", "WaiterName"},
            { "服務人員", "WaiterName"},
            { "服务人员2", "WaiterName2"},
            { "服務人員2", "WaiterName2"},
            { "服务人员电话", "WaiterMobile"},
            { "服務人員電話", "WaiterMobile"},
            { "服务人员电话2", "WaiterMobile2"},
            { "服務人員電話2", "WaiterMobile2"},
            { "公司", "Company"},
            { "地址", "Address"},
            { "邮编", "Zipcode"},
            { "郵編", "Zipcode"},
            { "电话", "Phone"},
            { "電話", "Phone"},
            { "传真", "Fax"},
            { "傳真", "Fax"},
            { "公司网址", "CompanyWebsite"},
            { "公司網址", "CompanyWebsite"},
            { "事业部", "BusinessUnit"},
            { "事業部", "BusinessUnit"},
            { "公司大区", "CompanyArea"},
            { "公司大區", "CompanyArea"},
            { "分公司", "CompanyBranch"},
            { "项目组", "CompanyProject"},
            { "項目組", "CompanyProject"},

            { "部门", "DepartmentEx"},
            { "部門", "DepartmentEx"},
            { "岗位", "PosStatusEx"},
            { "崗位", "PosStatusEx"},
            { "职位", "PosStatusEx"},
            { "職位", "PosStatusEx"},
            { "职务", "PosStatusEx"},
            { "職務", "PosStatusEx"},
            { "工作", "PosStatusEx"},
            { "POSITION", "PosStatusEx"},
            { "JOB", "PosStatusEx"},

            { "行业", "IndustriesEx"},
            { "行業", "IndustriesEx"},
            { "选择公司", "JoinCompany"},
            { "選擇公司", "JoinCompany"},
            { "验证码", "Code"},
            { "驗證碼", "Code"},
            { "验证码身份", "CodeIdentity"},
            { "驗證碼身份", "CodeIdentity"},
            { "议程选择", "Agenda"},
            { "議程選擇", "Agenda"},
            { "旅游选择", "TravelChoice"},
            { "旅遊選擇", "TravelChoice"},
            { "旅游车号", "TravelCarNo"},
            { "旅遊車號", "TravelCarNo"},
            { "付款状态", "IsPaid"},
            { "付款狀態", "IsPaid"},
            { "付款时间", "PayTime"},
            { "付款時間", "PayTime"},
            { "付款金额", "PayMoney"},
            { "付款金額", "PayMoney"},
            { "订单支付方式", "OrderPayType"},
            { "訂單支付方式", "OrderPayType"},
            { "需要发票", "NeedInvoice"},
            { "需要發票", "NeedInvoice"},
            { "发票类型", "InvoiceType"},
            { "發票類型", "InvoiceType"},
            { "发票抬头", "InvoiceName"},
            { "發票擡頭", "InvoiceName"},
            { "发票内容", "InvoiceContent"},
            { "發票內容", "InvoiceContent"},
            { "发票邮寄地址", "InvoiceAddress"},
            { "發票郵寄地址", "InvoiceAddress"},
            { "发票收件人信息", "InvoiceContact"},
            { "發票收件人信息", "InvoiceContact"},
            { "增值税发票信息", "InvoiceNeedInfo"},
            { "增值稅發票信息", "InvoiceNeedInfo"},
            { "抵达方式", "ArrivedBy"},
            { "抵達方式", "ArrivedBy"},
            { "车次", "ArrivedFlightNo"},
            { "車次", "ArrivedFlightNo"},
            { "航班", "ArrivedFlightNo"},
            { "抵达航班/车次", "ArrivedFlightNo"},
            { "抵達航班/車次", "ArrivedFlightNo"},
            { "抵达时间", "ArrivedAt"},
            { "抵達時間", "ArrivedAt"},
            { "抵达站点", "ArrivedTo"},
            { "抵達站點", "ArrivedTo"},
            { "接机人", "ArrivedCharger"},
            { "接機人", "ArrivedCharger"},
            { "接机人电话", "ArrivedChargerMobile"},
            { "接機人電話", "ArrivedChargerMobile"},
            { "离开方式", "LeaveBy"},
            { "離開方式", "LeaveBy"},
            { "离开航班/车次", "LeaveFlightNo"},
            { "離開航班/車次", "LeaveFlightNo"},
            { "离开时间", "LeaveAt"},
            { "離開時間", "LeaveAt"},
            { "离开站点", "LeaveTo"},
            { "離開站點", "LeaveTo"},
            { "送机人", "LeaveCharger"},
            { "送機人", "LeaveCharger"},
            { "送机人电话", "LeaveChargerMobile"},
            { "送機人電話", "LeaveChargerMobile"},
            { "餐饮忌口", "DiningDiet"},
            { "餐飲忌口", "DiningDiet"},
            { "就餐选择", "DiningChoice"},
            { "就餐選擇", "DiningChoice"},
            { "酒店", "Hotel"},
            { "酒店名称", "Hotel"},
            { "酒店名稱", "Hotel"},
            { "入住酒店", "Hotel"},
            { "酒店地址", "HotelAddress"},
            { "房间类型", "RoomType"},
            { "房間類型", "RoomType"},
            { "房型", "RoomType"},
            { "房间号", "RoomNo"},
            { "房間號", "RoomNo"},
            { "房号", "RoomNo"},
            { "房號", "RoomNo"},
            { "虚拟房号", "VirtualRoomNo"},
            { "虛擬房號", "VirtualRoomNo"},
            { "虚拟房间号", "VirtualRoomNo"},
            { "虛擬房間號", "VirtualRoomNo"},
            { "实际入住房号", "RealRoomNo"},
            { "實際入住房號", "RealRoomNo"},
            { "入住房号", "RealRoomNo"},
            { "入住房號", "RealRoomNo"},
            { "入住房间号", "RealRoomNo"},
            { "入住房間號", "RealRoomNo"},
            { "实际入住房间号", "RealRoomNo"},
            { "實際入住房間號", "RealRoomNo"},
            { "限住人数", "LimitPeopleNumber"},
            { "限住人數", "LimitPeopleNumber"},
            { "最大可住人数", "LimitPeopleNumber"},
            { "最大可住人數", "LimitPeopleNumber"},
            { "最多可住人数", "LimitPeopleNumber"},
            { "最多可住人數", "LimitPeopleNumber"},
            { "入住时间", "CheckInTime"},
            { "入住時間", "CheckInTime"},
            { "退房时间", "CheckoutTime"},
            { "退房時間", "CheckoutTime"},
            { "同住人", "LivingWith"},
            { "合住人", "LivingWith"},
            { "选择同住", "LivingWith"},
            { "選擇同住", "LivingWith"},
            { "酒店服务人员", "HotelWaiter"},
            { "酒店服務人員", "HotelWaiter"},
            { "酒店服务人员电话", "HotelWaiterMobile"},
            { "酒店服務人員電話", "HotelWaiterMobile"},
            { "礼品选择", "GiftChoice"},
            { "禮品選擇", "GiftChoice"},
            { "礼品数量", "GiftNumber"},
            { "禮品數量", "GiftNumber"},
            { "开启代报名", "IsSubstituted"},
            { "開啟代報名", "IsSubstituted"},
            { "代报名姓名", "SubsRealName"},
            { "代報名姓名", "SubsRealName"},
            { "代报名手机", "SubsMobile"},
            { "代報名手機", "SubsMobile"},
            { "代报名邮箱", "SubsEmail"},
            { "代報名郵箱", "SubsEmail"},
            { "报名人数", "BuyCount"},
            { "報名人數", "BuyCount"},
            { "已签到", "IsSignIn" },
            { "已簽到", "IsSignIn" },
            { "签到时间", "SignInTime" },
            { "簽到時間", "SignInTime" },
            { "打印次数", "PrintCount" },
            { "打印次數", "PrintCount" },
            { "备注", "Memo" },
            { "備註", "Memo" },

            { "签到码", "SignInCode"},
            { "簽到碼", "SignInCode"},
            { "自定义字段0", "Field0"},
            { "自定义字段1", "Field1"},
            { "自定义字段2", "Field2"},
            { "自定义字段3", "Field3"},
            { "自定义字段4", "Field4"},
            { "自定义字段5", "Field5"},
            { "自定义字段6", "Field6"},
            { "自定义字段7", "Field7"},
            { "自定义字段8", "Field8"},
            { "自定义字段9", "Field9"},
            { "自定义字段10", "Field10"},
            { "自定义字段11", "Field11"},
            { "自定义字段12", "Field12"},
            { "自定义字段13", "Field13"},
            { "自定义字段14", "Field14"},
            { "自定义字段15", "Field15"},
            { "自定义字段16", "Field16"},
            { "自定义字段17", "Field17"},
            { "自定义字段18", "Field18"},
            { "自定义字段19", "Field19"}

            #endregion
        };

        //以下为不能导入的字段
        public static readonly string[] NotAllowImportFieldNames =
        {
            // 门票信息，当前不允许导入
            "TicketId",
            "TicketTitle",
            "TicketPrice",

            "JoinCateName",
            "JoinCateId"
        };

        /// <summary>
        /// Group headings pass through SR.GetResource once, at type initialization, and the
        /// returned strings become the keys, so a caller of GetGroupedFieldsByGroupName must pass
        /// exactly that returned text. A field may sit in several groups, as RealName, TrackingCode
        /// and LivingWith do. The arrays hold field names, not titles, and some of them, such as
        /// TicketId, are also in NotAllowImportFieldNames, so they can be shown in a group yet are
        /// never produced by TryMatchField.
        /// </summary>
        private static readonly Dictionary<string, string[]> SystemFieldsTreeView = new Dictionary
            <string, string[]>
        {
            {
                SR.GetResource("常用字段"),
                new[] { "RealName", "Email", "Mobile", "CityEx", "UserGroup", "Company", "Address", "DepartmentEx", "PosStatusEx" }
            },
            {
                SR.GetResource("基本信息"),
                new[]
                {
                    "RealName", "Email", "Mobile", "SexEx",  "CountryEx", "ProvinceEx", "CityEx", "LanguageEx", "Height", "Email2", "Mobile2", "UserGroup", "CustomNo",
                    "IdCardType", "IdCardNo", "QQ", "MSN", "Weibo", "EventUserJoinImage",
                    "CardImagePath", "ClothingSize", "ClothingSize2", "WaiterName", "WaiterMobile", "WaiterName2", "WaiterMobile2", "Memo",
                    "TrackingCode", "TicketId"
                }
            },
            {
                SR.GetResource("公司信息"),
                new[]
                {
                    "Company", "Address", "Zipcode", "Phone", "Fax", "CompanyWebsite", "BusinessUnit", "CompanyArea", "CompanyBranch", "CompanyProject",
                    "DepartmentEx", "PosStatusEx", "IndustriesEx", "JoinCompany"
                }
            },
            {
                SR.GetResource("签到字段"),
                new[]
                {
                    "RealName", "Mobile", "SignInCode", "IdCardNo", "TrackingCode"
                }
            },
            {
                SR.GetResource("验证码信息"),
                new[] {"Code", "CodeIdentity"}
            },
            {
                SR.GetResource("议程和旅游"),
                new[] {"Agenda", "TravelChoice", "TravelCarNo"}
            },
            {
                SR.GetResource("支付和发票"),
                new[] {"IsPaid", "PayTime", "PayMoney", "NeedInvoice", "InvoiceType", "InvoiceName", "InvoiceContent", "InvoiceAddress", "InvoiceContact", "InvoiceNeedInfo"}
            },
            {
                SR.GetResource("交通类"),
                new[] {"ArrivedBy", "ArrivedFlightNo", "ArrivedAt", "ArrivedTo", "ArrivedCharger", "ArrivedChargerMobile", "LeaveBy", "LeaveFlightNo", "LeaveAt", "LeaveTo", "LeaveCharger", "LeaveChargerMobile"}
            },
            {
                SR.GetResource("餐饮住宿"),
                new[] {"DiningDiet", "DiningChoice", "Hotel", "HotelAddress", "RoomType", "RoomNo", "CheckInTime", "CheckoutTime", "LivingWith", "HotelWaiter", "HotelWaiterMobile"}
            },
            {
                SR.GetResource("预分房信息"),
                new[] {"LivingWith", "Hotel", "HotelAddress", "LimitPeopleNumber", "VirtualRoomNo", "RealRoomNo", "RoomType", "CheckInTime", "CheckoutTime"}
            },
            {
                SR.GetResource("礼品类"),
                new[] {"GiftChoice", "GiftNumber"}
            },
            {
                SR.GetResource("代报名"),
                new[] { "BuyCount", "IsSubstituted", "SubsRealName", "SubsMobile", "SubsEmail" }
            },
            {
                SR.GetResource("签到信息"),
                new[] { "IsSignIn", "SignInCode", "SignInTime", "PrintCount" }
            },
            {
                SR.GetResource("自定义字段"),
                new[] { "Field0", "Field1", "Field2", "Field3", "Field4", "Field5", "Field6", "Field7", "Field8", "Field9", "Field10", "Field11", "Field12", "Field13", "Field14", "Field15", "Field16", "Field17", "Field18", "Field19" }
            }
        };

        /// <summary>
        /// Returns true only when the whole title, uppercased with the current culture, is a Mapper
        /// key and its field is not blocked; on failure matchedFieldName is the empty string, not
        /// null. For example, "mobile" becomes "MOBILE", maps to Mobile and returns true, while
        /// "票价" maps to TicketPrice, which is blocked, so the call returns false. A null title
        /// throws NullReferenceException from ToUpper.
        /// </summary>
        public static bool TryMatchField(string title, out string matchedFieldName)
        {
            matchedFieldName = "";
            if (Mapper.ContainsKey(title.ToUpper()))
            {
                var t = Mapper[title.ToUpper()];
                // Blocked names are compared ignoring case, so a blocked entry also stops a mapped
                // value that differs from it only in letter case.
                if (!NotAllowImportFieldNames.Any(x => t.Equals(x, StringComparison.OrdinalIgnoreCase)))
                {
                    // Every Mapper value is non-empty, so a true result always carries a real
                    // field name.
                    matchedFieldName = t;
                    return true;
                }
            }

            // An unknown title and a blocked one both end here, and the caller cannot tell the two
            // apart from the result.
            return false;
        }

        /// <summary>
        /// Returns a new list copied from the heading keys, so a caller can change it without
        /// touching the table; its order follows the dictionary's enumeration.
        /// </summary>
        public static IList<string> GetSystemFieldGroups()
        {
            return SystemFieldsTreeView.Keys.ToList();
        }

        /// <summary>
        /// For a known heading, returns the stored array itself. It is fixed-size, so Add or Remove
        /// throws NotSupportedException, and writing an element would change that group for every
        /// later caller, so treat it as read-only. An unknown heading yields a fresh empty List,
        /// and a null heading throws ArgumentNullException from ContainsKey.
        /// </summary>
        public static IList<string> GetGroupedFieldsByGroupName(string groupName)
        {
            if (SystemFieldsTreeView.ContainsKey(groupName))
            {
                return SystemFieldsTreeView[groupName];
            }

            return new List<string>();
        }

        /// <summary>
        /// Searches Mapper for the first entry whose value equals fieldName exactly
        /// (case-sensitive) and returns its title. Where a field has several titles, as RealName
        /// has ten, the one returned depends on the dictionary's enumeration order. For an unknown
        /// name, FirstOrDefault gives a default pair whose Key is null, so the result is null
        /// rather than an exception. Each call walks the entries until a match, so an unknown name
        /// scans the whole table.
        /// </summary>
        public static string GetFieldCurrentDisplayName(string fieldName)
        {
            return Mapper.FirstOrDefault(t => t.Value == fieldName).Key;
        }
    }
}

/*
 * Data shapes that the local web service sends to its clients as JSON. AppHomeEntry is the reply
 * of /homepage, ControlHomeEntry travels in the wrapped reply of /GetHomeEntry, AppEntry in that
 * of /app, and LuckyNumResponse in that of /ajax/GetWinersCount. AppHomeEntry nests a wall, its
 * lucky model and a list of WallFunModules, so one request can fill a whole home page.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using SignIn.Entity;

namespace Wall.LocalService.Entry
{
    /// <summary>
    /// Only members marked DataMember are serialized. None of them sets a Name, so each JSON key is
    /// the property name exactly as spelled, and renaming a property renames the key that clients
    /// read.
    /// </summary>
    [DataContract]
    public class AppHomeEntry
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string AdminUrl { get; set; }

        [DataMember]
        public string LoginName { get; set; }

        [DataMember]
        public CLWall Wall { get; set; }

        [DataMember]
        public CLLuckyModel LuckyModel { get; set; }

        /// <summary>
        /// These four counters are long values sent as plain JSON numbers. Nothing in this type
        /// ties them to one another, so their relation is set wholly by the code that fills them.
        /// </summary>
        [DataMember]
        public long AllUserCount { get; set; }

        [DataMember]
        public long AllWinnerCount { get; set; }

        [DataMember]
        public long UnUploadWinnerCount { get; set; }

        [DataMember]
        public long UnUsedWinnerCount { get; set; }

        [DataMember]
        public string MangaerUrl { get; set; }

        [DataMember]
        public string BigScreenUrl { get; set; }

        [DataMember]
        public string AppVersion { get; set; }

        /// <summary>
        /// The end time travels as a string, so its text format is whatever the filling code
        /// writes, not a date format chosen by the serializer.
        /// </summary>
        [DataMember]
        public string WallEndTime { get; set; }

        [DataMember]
        public string SkinBgImg { get; set; }

        [DataMember]
        public bool IsTrialWall { get; set; }

        [DataMember]
        public bool NeedUpgraded { get; set; }
        
        /// <summary>
        /// 返回0：未开启 1：开启
        /// 签到(1)，关注(1)，奖品池(1)，我们約吧(1)，大转盘(1)，一战到底(1)，快问快答(1)，互动(1)，投票(1)，选座(1)，
        /// 打地鼠(1)，摇一摇(1)，六宫格(1)，红包雨(1)，互动抽奖(1)，刮刮卡游戏(1)，上奖桌（1）
        /// </summary>
        [DataMember]
        public List<WallFunModules> FunModuleses { get; set; }
        
        /// <summary>
        /// 是否启用弹幕
        /// </summary>
        [DataMember]
        public bool UseDanmu { get; set; }

        
        /// <summary>
        /// 是否据说额外的APP（手机端二维码等）
        /// </summary>
        [DataMember]
        public bool IsExtraApp { get; set; }

    }

    [DataContract]
    public class WallFunModules
    {
        [DataMember]
        public string ModuleTitle { get; set; }

        [DataMember]
        public string ModuleName { get; set; }

        [DataMember]
        public string ModuleUrl { get; set; }
    }

    [DataContract]
    public class AppEntry
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string AdminUrl { get; set; }

        [DataMember]
        public string LoginName { get; set; }
    }


    [DataContract]
    public class ControlHomeEntry
    {
        [DataMember]
        public string WallId { get; set; }

        [DataMember]
        public string RoomName { get; set; }

        [DataMember]
        public List<SignIn.Entity.ControlFunMenu> Menus { get; set; }

        [DataMember]
        public string FromData { get; set; }


        /// <summary>
        /// 功能中心Url
        /// </summary>
        [DataMember]
        public String FunCenterUrl { get; set; }

        /// <summary>
        /// 互动Url
        /// </summary>
        [DataMember]
        public String InteractiveUrl { get; set; }

    }

    /// <summary>
    /// Nothing in this type ties CanHitCount to the length of RollList, so the list and the count
    /// can disagree.
    /// </summary>
    [DataContract]
    public class LuckyNumResponse
    {
        /// <summary>
        /// 返回当前摇奖人员
        /// </summary>
        [DataMember]
        public List<CLPerson> RollList { get; set; }

        /// <summary>
        /// 剩余抽奖
        /// </summary>
        [DataMember]
        public long CanHitCount { get; set; }
    }

    /// <summary>
    /// This type carries no DataContract attributes, so a DataContract serializer would include
    /// every public read/write property. StableVersionId is a double and can be compared
    /// numerically, while VersionId is text.
    /// </summary>
    public class UpdateEntry
    {
        public string VersionId { get; set; }

        public double StableVersionId { get; set; }

        public string Url { get; set; }
    }
}

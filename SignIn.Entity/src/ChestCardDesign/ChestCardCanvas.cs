using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace SignIn.Entity.ChestCardDesign
{
    /// <summary>
    /// 胸卡的画布信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class ChestCardCanvas 
    {
        /// <summary>
        /// Background image display is on by default. A stored false still overrides it on
        /// deserialization.
        /// </summary>
        public ChestCardCanvas()
        {
            this.ShowBackgroundImage = true;
        }

        /// <summary>
        /// 图层列表
        /// </summary>
        [DataMember]
        public IList<ChestCardLayer> Layers { get; set; }

        /// <summary>
        /// 类型,1：横版;2：竖版
        /// </summary>
        [DataMember]
        public int Type { get; set;  }

        /// <summary>
        /// 当前纸张尺寸宽度mm
        /// </summary>
        [DataMember]
        public decimal Width { get; set; }

        /// <summary>
        /// 当前纸张尺寸
        /// </summary>
        [DataMember]
        public decimal Height { get; set; }

        /// <summary>
        /// 本地背景图片地址
        /// </summary>
        [DataMember]
        public string LocalBackgroundImagePath { get; set; }
        /// <summary>
        /// 是否显示背景图片
        /// </summary>
        [DataMember]
        public bool ShowBackgroundImage { get; set; }

        /// <summary>
        /// 当前纸张尺寸wpx
        /// </summary>
        [DataMember]
        public decimal PiexWidth { get; set; }

        /// <summary>
        /// 当前纸张尺寸hpx
        /// </summary>
        [DataMember]
        public decimal PiexHeight
        {
            // Pixel height of the paper, kept alongside the millimetre Height.
            get;
            set;
        }

        /// <summary>
        /// Ai文件路径
        /// </summary>
        [DataMember]
        public string AiFilePath { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        [DataMember]
        public int Version { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 会议ID
        /// </summary>
        [DataMember]
        public long EventId { get; set; }
    }
}

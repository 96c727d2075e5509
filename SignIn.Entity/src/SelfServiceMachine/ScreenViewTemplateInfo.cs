using System.Collections.Generic;
using SignIn.Common.Attributes;

namespace SignIn.Entity.SelfServiceMachine
{
    /// <summary>
    /// 界面模板基本信息
    /// </summary>
    public class ScreenViewTemplateInfo : EntityObjectBase
    {
        /// <summary>
        /// 界面模板Id
        /// </summary>
        [BussinessPrimaryKeyProperty]
        public long EventTemplateId { get; set; }
        /// <summary>
        /// 展会Id
        /// </summary>
        public long EventId { get; set; }
        /// <summary>
        /// 界面布局模板名称
        /// </summary>
        public string TemplateTitle { get; set; }

        /// <summary>
        /// 是否是默认视图
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 封页图片存储路径
        /// </summary>
        public string CoverPath { get; set; }

        /// <summary>
        /// 模板详情下载地址
        /// </summary>
        public string TemplateConfigsUrlPath { get; set; }

        /// <summary>
        /// One screen layout for each template detail.
        /// </summary>
        public List<ScreenView> TemplateDetailList { get; set; }
    }
}

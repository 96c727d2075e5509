using SignIn.Entity.SelfServiceMachine;

namespace SignIn.SelfService.Core.Entites
{
    /// <summary>
    /// The machine's saved sign-in setup. It covers the venue, the template, the use mode, whether
    /// attendee photos are collected, and the number of printer copies.
    /// </summary>
    public class MachineSignInConfig
    {
        /// <summary>
        /// 会场Id
        /// </summary>
        public long SpotId { get; set; }
        /// <summary>
        /// 会场名称
        /// </summary>
        public string SpotName { get; set; }
        /// <summary>
        /// 机器模板Id
        /// </summary>
        public long MTemplateId { get; set; }
        /// <summary>
        /// 自助机模板名称
        /// </summary>
        public string MTemplateName { get; set; }
        /// <summary>
        /// 自助机使用模式
        /// </summary>
        public MachineUseModeType MachineUseMode {get;set;}

        /// <summary>
        /// 自助机使用模式
        /// </summary>
        public string MachineUseModeName { get { return MachineUseMode.ToString();} }

        /// <summary>
        /// 是否需要采集参会者头像
        /// </summary>
        public bool IsNeedCollectJoinImage { get; set; }

        /// <summary>
        /// 打印机纸张份数
        /// </summary>
        public int PaperNum { get; set; }
    }

}

namespace SignIn.SelfService.Core.Entites.Requests
{
    /// <summary>
    /// 保存会场配置请求 <see cref="SignIn.Entity.SelfServiceMachine.SelfServiceMachineSignInfo"/>
    /// </summary>
    public class ReqSaveMachineSignInConfig
    {
        /// <summary>
        /// 自助机使用模式
        /// </summary>
        public int MachineUseMode { get; set; }
        /// <summary>
        /// 是否需要采集人员头像
        /// </summary>
        public int NeedCollectJoinImage { get; set; }
        /// <summary>
        /// 选择的自助机模板Id
        /// </summary>
        public long MTemplateId { get; set; }

        /// <summary>
        /// 选择的会场ID
        /// </summary>
        public long Sid { get; set; }

        /// <summary>
        ///打印机的打印份数
        /// </summary>
        public int PaperNum { get; set; }

        /// <summary>
        /// 手机端打开自助机客户端唯一编码
        /// </summary>
        public string Code { get; set; }
    }
}

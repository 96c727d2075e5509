/*
 * Response that pairs a screen-view template with the machine use mode set alongside it.
 */
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.SelfService.Core.Entites.Respones
{
    public class ResTemplate
    {
        public ScreenViewTemplateInfo Template { get; set; }
        /// <summary>
        /// 自助机使用模式
        /// </summary>
        public MachineUseModeType MachineUseMode  { get; set; }
    }
}

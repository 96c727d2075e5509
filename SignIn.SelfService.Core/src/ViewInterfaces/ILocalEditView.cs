/*
 * View contract for setting a countdown interval; a null return means success.
 */
namespace SignIn.SelfService.Core.ViewInterfaces{
    public interface ILocalEditView{
        /// <summary>
        /// 设置倒计时时间(返回结果表示操作失败需要弹窗的提示信息,null表示成功)
        /// </summary>
        /// <returns></returns>
        string SetTimerIntervalSeconds(string oldInterval);
    }
}

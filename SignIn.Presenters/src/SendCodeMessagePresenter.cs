/*
 * Edits the sign-in code SMS settings of the current event. When the view is initialised, the
 * event's message entity is loaded from the model into the view, and CurrentMessage reads it back
 * from there. Validation accepts any entity, and the current user's SMS templates are offered for
 * picking.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System.Collections.Generic;

namespace SignIn.Presenters
{
    /// <summary>
    /// 发送短信表示器
    /// </summary>
    public class SendCodeMessagePresenter : AbstractAddOrUpdatePresenter<CLSignCodeMessage>
    {
        /// <summary>
        /// 初始化 <see cref="SendCodeMessagePresenter"/> 的新实例
        /// </summary>
        public SendCodeMessagePresenter(IAddOrUpdateView<CLSignCodeMessage> view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISignCodeMessageModel>())
        {
        }

        #region 重载
        /// <summary>
        /// 当前接收短信
        /// </summary>
        protected CLSignCodeMessage CurrentMessage
        {
            get { return CurrentView.CurrentEntity; }
        }

        /// <summary>
        /// 重载初始化视图
        /// </summary>
        /// <param name="args">初始化参数</param>
        protected override void DoInitView(params string[] args)
        {
            // Needs ApplicationFramework.CurrentEvent to be set; whatever the model returns,
            // including null, becomes the view's entity.
            CurrentView.CurrentEntity = (CurrentModel as ISignCodeMessageModel).GetEventCodeMessage(ApplicationFramework.CurrentEvent.EventId);
        }

        /// <summary>
        /// 验证实体是否合法
        /// </summary>
        /// <param name="errMessage">验证错误信息</param>
        /// <returns>验证是否通过</returns>
        protected override bool IsVaild(out string errMessage)
        {
            // No field is checked, so every save passes validation with an empty message.
            errMessage = "";
            return true;
        }

        #endregion 重载

        #region 短信模板

        /// <summary>
        /// 短信模板接口
        /// </summary>
        protected IMessageTempleteModel MessageTempleteInterface
        {
            // The interface is looked up again on every access rather than stored.
            get { return BusinessInterfaceVisitor.GetInterface<IMessageTempleteModel>(); }
        }

        /// <summary>
        /// 获取所有当前用户可使用的短信模板
        /// </summary>
        /// <returns></returns>
        public IList<CLSMSTemplate> GetCurrentMessageTemplates()
        {
            // Templates are scoped to the logged-in user, so CurrentUser must be set.
            return MessageTempleteInterface.GetUserMessageTemplates(ApplicationFramework.CurrentUser.UserId);
        }
        #endregion
    }
}

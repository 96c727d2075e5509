/*
 * Shows the summary send records of notice messages for the current event.
 * RefreshCurrentEventAllSendLogs asks the model to refresh that event's send logs inside
 * WorkExecuter, reporting progress, and then assigns the returned list to the view in Completed.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System.Collections.Generic;

namespace SignIn.Presenters
{
    /// <summary>
    /// 通知信息列表Presenter类。
    /// </summary>
    public class NoticeMessageListPresenter : AbstractEntityListPresenter<CLNoticeMessage>
    {
        /// <summary>
        /// 初始化一个通知信息列表Presenter类实例。
        /// </summary>
        /// <param name="view">需实现的View的接口实例。</param>
        public NoticeMessageListPresenter(INoticeMessageListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<INoticeMessageModel>())
        {
        }

        /// <summary>
        /// 刷新当前活动的所有短信发送归纳记录。
        /// </summary>
        public void RefreshCurrentEventAllSendLogs()
        {
            // Starts as an empty list and is captured by both lambdas. The work step replaces it
            // with the model's result, and Completed passes that result to the view.
            IList<CLNoticeMessage> logs = new List<CLNoticeMessage>();
            WorkExecuter.Process(() =>
            {
                CurrentView.ShowProgress(60, SR.GetResource("正在查询数据..."));
                logs = (CurrentModel as INoticeMessageModel).RefreshEventSendLogs(ApplicationFramework.CurrentEvent.EventId);
                CurrentView.ShowProgress(100, "");
            }).Completed(() =>
            {
                (CurrentView as INoticeMessageListView).Entites = logs;
            }).Run();
        }

        public void SendMessage(long eventId, string mobile, string message)
        {
        }
    }
}

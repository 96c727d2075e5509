/*
 * Drives a view that lists the per-recipient send records of one notice message, and lets the user
 * find event joins and send them messages. RefreshLogs loads the records inside WorkExecuter and
 * hands them to the view on completion. QuickSearchJoins builds a filter scoped to the current
 * event. The two SendMessage overloads send to a set of join ids or to one mobile number; both
 * show a success message and raise SendMessageCompleted once done. Every call uses
 * ApplicationFramework.CurrentEvent, so an event must be current before any of them is used.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;

namespace SignIn.Presenters
{
    /// <summary>
    /// 通知信息发送详细记录列表Presenter类。
    /// </summary>
    public class NoticeMessageDetailListPresenter : AbstractEntityListPresenter<NoticeMessageDetail>
    {
        /// <summary>
        /// 初始化一个通知信息发送详细记录列表Presenter类实例。
        /// </summary>
        /// <param name="view">需实现的View的接口实例。</param>
        public NoticeMessageDetailListPresenter(INoticeMessageDetailListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<INoticeMessageDetailModel>())
        {
        }

        /// <summary>
        /// logs is captured by both lambdas. The work step replaces it with the model's result for
        /// the current event and messageId, and Completed assigns that result to the view.
        /// </summary>
        public void RefreshLogs(long messageId)
        {
            IList<NoticeMessageDetail> logs = new List<NoticeMessageDetail>();
            WorkExecuter.Process(() =>
                {
                    CurrentView.ShowProgress(60, SR.GetResource("正在查询数据...."));
                    logs = (CurrentModel as INoticeMessageDetailModel).GetEventNoticeMessageDetails(ApplicationFramework.CurrentEvent.EventId, messageId);
                    CurrentView.ShowProgress(100, "");
                }).Completed(() =>
                {
                    (CurrentView as INoticeMessageDetailListView).Entites = logs;
                }).Run();
        }

        /// <summary>
        /// Each access resolves the interface again from BusinessInterfaceVisitor; the presenter
        /// keeps no reference to it.
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            }
        }

        protected ISignInSendMessageRequestModel SendMessageInterface
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<ISignInSendMessageRequestModel>();
            }
        }

        /// <summary>
        /// Runs synchronously. The top-level condition limits results to the current event's
        /// EventId. A non-blank key adds a quick-search sub-condition built from the trimmed key,
        /// so "  Li " searches "Li". A null, empty or whitespace-only key returns every join of the
        /// event.
        /// </summary>
        public IList<CLEventUserJoin> QuickSearchJoins(string searchKey)
        {
            FilterCondition condition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal, FilterLogicType.And, false, null);
            if (!string.IsNullOrEmpty(searchKey) && searchKey.Trim() != "")
            {
                condition.SubFilterConditions.Add(FilterConditionHelper.BuildQuickSearchFilterCondition(searchKey.Trim()));
            }
            return EventJoinInterface.GetAllByFilter(condition);
        }

        /// <summary>
        /// Sends one content string to the given join ids of the current event. The success message
        /// and SendMessageCompleted come only in Completed, after the send step has run.
        /// </summary>
        public void SendMessage(IList<string> joinIds, string content)
        {
            WorkExecuter.Process(() =>
                {
                    CurrentView.ShowProgress(80, SR.GetResource("正在发送..."));
                    SendMessageInterface.SendMessage(ApplicationFramework.CurrentEvent.EventId, joinIds, content);
                    CurrentView.ShowProgress(100, "");
                }).Completed(() =>
                {
                    CurrentView.ShowMessage(SR.GetResource("发送成功！"), "提示");
                    if (SendMessageCompleted != null)
                    {
                        SendMessageCompleted(this, new EventArgs());
                    }
                }).Run();
        }

        /// <summary>
        /// Same flow as the join-id overload, but sends to a single mobile number.
        /// </summary>
        public void SendMessage(string mobile, string content)
        {
            WorkExecuter.Process(() =>
                {
                    CurrentView.ShowProgress(80, SR.GetResource("正在发送..."));
                    SendMessageInterface.SendMessage(ApplicationFramework.CurrentEvent.EventId, mobile, content);
                    CurrentView.ShowProgress(100, "");
                }).Completed(() =>
                {
                    CurrentView.ShowMessage(SR.GetResource("发送成功！"), "提示");
                    if (SendMessageCompleted != null)
                    {
                        SendMessageCompleted(this, new EventArgs());
                    }
                }).Run();
        }

        /// <summary>
        /// Raised with empty EventArgs after either SendMessage overload completes, so listeners
        /// can react to a finished send.
        /// </summary>
        public event EventHandler SendMessageCompleted;
    }
}

/*
 * Presenter for a paged list of join contacts, built on the join-contact model handed to the base
 * class plus an event-join model fetched in the constructor. InitView reloads the list for an
 * event inside WorkExecuter.Process, then builds the view in Completed, reporting progress at 50,
 * 90 and 100. The count queries and the event lookup are plain pass-throughs to other business
 * models. Start and stop set a contact's ticket-fetch flag, save it, and then tell the view.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    public class JoinContactListPresenter : AbstractSuppotPagingPresenter<CLJoinContact>
    {
        /// <summary>
        /// These are the values written to IsForbbitFetchTickets: 1 marks a contact as stopped and
        /// 0 as in use.
        /// </summary>
        public const int StopUsedStatus = 1;
        public const int UsedStatus = 0;
        public const string UsedStatusName = "已启用";
        public const string StoppedUseStatusName = "已禁用";
        public const string StartUse = "启用";
        public const string StopUse = "禁用";

        public JoinContactListPresenter(IJoinContactListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IJoinContactModel>())
        {
            EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        /// <summary>
        /// A refresh happens only when the first argument parses as a positive long. For example,
        /// "42" reloads event 42, while "0", "abc" or no arguments leave the model as
        /// base.PreInitView left it.
        /// </summary>
        protected override void PreInitView(params string[] args)
        {
            base.PreInitView(args);

            long eventId;
            if (args != null && args.Length > 0 && long.TryParse(args[0], out eventId) && eventId > 0)
                ((IJoinContactModel)CurrentModel).RefreshByEventId(eventId);
        }

        public override void InitView(params string[] args)
        {
            // The refresh runs in Process and DoInitView only in Completed, so the view is built
            // after the event's contacts have been reloaded.
            WorkExecuter.Process(() =>
            {
                CurrentView.ShowProgress(50, SR.GetResource("正在刷新远程数据..."));
                PreInitView(args);
            }).Completed(() =>
           {
               CurrentView.ShowProgress(90, SR.GetResource("正在初始化界面..."));
               DoInitView(args);
               CurrentView.ShowProgress(100);
           }, false).Run();
        }

        protected IEventJoinModel EventJoinInterface { get; private set; }

        /// <summary>
        /// 获取会议（联系人列表显示会议信息）
        /// </summary>
        public CLEvent GetEvent(long eventId)
        {
            return BusinessInterfaceVisitor.GetInterface<IEventModel>().GetModelByBusinessId(eventId);
        }

        /// <summary>
        /// The three count methods pass both ids straight to the event-join model obtained in the
        /// constructor.
        /// </summary>
        public long GetEventJoinCountByContactId(long eventId, long contactId)
        {
            return EventJoinInterface.GetEventJoinCountByContactId(eventId, contactId);
        }

        public long GetEventPrintedJoinCountByContactId(long eventId, long contactId)
        {
            return EventJoinInterface.GetEventPrintedJoinCountByContactId(eventId, contactId);
        }

        public long GetEventSignInJoinCountByContactId(long eventId, long contactId)
        {
            return EventJoinInterface.GetEventSignInJoinCountByContactId(eventId, contactId);
        }

        #region 启用和禁止领票操作

        public void StopUseJoinContact(long joinContactId)
        {
            ChangeJoinContactStatus(joinContactId, StopUsedStatus);
        }

        public void StartUseJoinContact(long joinContactId)
        {
            ChangeJoinContactStatus(joinContactId, UsedStatus);
        }

        /// <summary>
        /// The contact is saved only when it exists and its flag differs from the new status, so
        /// stopping an already stopped contact writes nothing.
        /// </summary>
        private void ChangeJoinContactStatus(long joinContactId, int newStatus)
        {
            CLJoinContact contact = null;
            WorkExecuter.Process(() =>
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在更新数据..."));
                contact = ((IJoinContactModel)CurrentModel).GetModelByBusinessId(joinContactId);
                if (contact != null && contact.IsForbbitFetchTickets != newStatus)
                {
                    contact.IsForbbitFetchTickets = newStatus;
                    contact.NeedUpload = true;
                    ((IJoinContactModel)CurrentModel).AddOrUpdate(contact);
                }
                // The view still receives the contact captured here. It is null when the id
                // matched nothing, and unchanged when the status already matched.
                CurrentView.ShowProgress(100);
            }).Completed(() =>
            {
                ((IJoinContactListView)CurrentView).ChangeJoinContactStatusSuccessed(contact);
            }, true).Run();
        }
        #endregion
    }
}

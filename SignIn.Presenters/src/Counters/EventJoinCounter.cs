/*
 * Shares one instance whose Refresh reloads the total join count and the signed-in join count for
 * CurrentEventId through IEventJoinModel, which is resolved once in the private constructor. Start
 * and Stop only flip Working, and Refresh runs whatever its value.
 */
using System;
using SignIn.Core.Interface;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.Counters
{
    public class EventJoinCounter : AbstractBaseCounter
    {
        public static readonly EventJoinCounter Default = new EventJoinCounter();
        private readonly IEventJoinModel _eventJoinModel;



        private EventJoinCounter()
        {
            this._eventJoinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        public Int64 CurrentEventId { get; private set; }

        /// <summary>
        /// 获取或设置总参与数
        /// </summary>
        public Int64 EventAllCount { get; private set; }

        /// <summary>
        /// 获取或设置签到数
        /// </summary>
        public Int64 EventSignInCount { get; private set; }

        /// <summary>
        /// An auto-property here gives the abstract base a backing store.
        /// </summary>
        public override bool Working
        {
            get;
            protected set;
        }

        public override void Refresh()
        {
            // Two separate queries, so the two counts may come from slightly different moments.
            EventAllCount = _eventJoinModel.GetCurrentEventJoinCount(CurrentEventId);
            EventSignInCount = _eventJoinModel.GetCurrentSignInEventJoinCount(CurrentEventId);

        }
    }
}

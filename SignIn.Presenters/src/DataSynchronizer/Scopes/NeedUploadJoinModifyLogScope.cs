/*
 * Takes a read-only snapshot of an event's join modify logs that still need uploading, as of the
 * moment the scope is created. The constructor rejects a null event and stamps the scope with a
 * new GUID id and the creation time. It turns a null result from DefaultJoinModifyLogRecorder into
 * an empty list, so NeedUploadJoinModifyLogs is never null.
 */
using System;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SignIn.Framework.DataSynchronizer;

namespace SignIn.Presenters.DataSynchronizer.Scopes
{
    /// <summary>
    /// 需要上传的成员信息修改记录范围
    /// </summary>
    public class NeedUploadJoinModifyLogScope
        :INeedUploadJoinModifyLogScope
    {
        private readonly IList<JoinModifyLog> _modifiedLogs;
        
        /// <summary>
        /// 所属事件
        /// </summary>
        public CLEvent OwnerEvent { get; private set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; private set; }
        /// <summary>
        /// 范围Id
        /// </summary>
        public string ScopeId { get; private set; }
        /// <summary>
        /// 操作
        /// </summary>
        public string FromOperate { get; private set; }
        public NeedUploadJoinModifyLogScope(CLEvent e, string fromOperate="")
        {
            if(e==null)
            {
                throw new ArgumentNullException("e");
            }
            ScopeId = Guid.NewGuid().ToString();
            CreateTime = DateTime.Now;
            FromOperate = fromOperate;

            var logs = DefaultJoinModifyLogRecorder.Instance.GetNeedUploadJoinModifyLogs(e.EventId) ?? new List<JoinModifyLog>();
            _modifiedLogs = new ReadOnlyCollection<JoinModifyLog>(logs);
        }

        public IList<JoinModifyLog> NeedUploadJoinModifyLogs
        {
            get { return _modifiedLogs; }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to free what they hold, and the finalizer
        /// calls it so that happens even without an explicit Dispose.
        /// </summary>
        public virtual void Dispose()
        {
            
        }

        ~NeedUploadJoinModifyLogScope()
        {
           Dispose(); 
        }
    }
}

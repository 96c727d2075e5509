/*
 * Records one upload attempt for a batch of entities as an EventDiffDataUploadLog and saves it
 * when the scope is disposed. The constructor builds the log right away with the start time, type
 * name, count and a JSON copy of the entities. RecordError marks it failed, and Dispose stamps the
 * end time and writes it through IEventDiffDataUploadLogModel.
 */
using System;
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using Newtonsoft.Json;

namespace SignIn.Presenters.DataSynchronizer.Scopes
{
    /// <summary>
    /// 需要上传的成员信息修改记录范围
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public class UploadDataLogScope<T>:IDisposable
        where T:EntityObjectBase
    {
        private readonly IList<T> _entities;
        private readonly EventDiffDataUploadLog _log;
        private readonly long _eventId;
        private readonly IEventDiffDataUploadLogModel _uploadLogModel;
        //是否默认为成功状态
        private readonly bool _defaultStateIsSuccess;

        public UploadDataLogScope(long eid, IList<T> entities,bool defaultStateIsSuccess=true)
        {
            if(eid<=0)
            {
                throw new InvalidEventException(eid);
            }
            // Both null and empty lists throw ArgumentNullException, so a log always describes at
            // least one entity.
            if(entities==null || entities.Count<=0)
            {
                throw new ArgumentNullException("entities");
            }
            _entities = entities;
            _eventId = eid;
            _defaultStateIsSuccess = defaultStateIsSuccess;
            // CreateNewUploadLog reads _entities, _eventId and _defaultStateIsSuccess, so it must
            // stay after those assignments.
            _log = CreateNewUploadLog();
            _uploadLogModel = BusinessInterfaceVisitor.GetInterface<IEventDiffDataUploadLogModel>();
        }

        public void Dispose()
        {
            try
            {
                _log.UpdateTime = DateTime.Now;
                _log.EndTime = DateTime.Now;
                _uploadLogModel.AddOrUpdate(_log);
            }
            catch (Exception ex)
            {
                // Save errors are only logged, so they never replace an upload exception that is
                // leaving the using block.
                Common.Logger.Error(ex);
            }
        }

        public void RecordError(Exception ex)
        {
            _log.IsSuccessed = false;
            // Appending keeps earlier errors when RecordError is called more than once.
            _log.Remark += ex.ToString();
        }

        protected EventDiffDataUploadLog CreateNewUploadLog()
        {
            var log = new EventDiffDataUploadLog()
            {
                EventId = _eventId,
                StartTime = DateTime.Now,
                DataType = typeof(T).Name,
                DataCount = _entities.Count,
                IsSuccessed = _defaultStateIsSuccess
            };
            try
            {
                log.DataJson = JsonConvert.SerializeObject(_entities);
            }
            catch (Exception ex)
            {
                // A serialization failure is logged and leaves DataJson unset; the log is still
                // saved.
                Common.Logger.Error(ex);
            }
            return log;
        }
    }
}

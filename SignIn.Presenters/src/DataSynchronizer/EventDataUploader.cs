/*
 * Uploads locally recorded data for one event by running a fixed set of uploaders in a set order.
 * The constructor rejects bad ids and events it cannot find, then registers the uploaders under
 * integer keys. Upload runs them in ascending key order, shows an optional progress message for
 * each, and stores what each returns in a DataResult keyed by its data type. The first exception
 * stops the remaining uploaders and is stored in the result rather than thrown, and EndTime is set
 * either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.ViewInterfaces;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.EventArgs;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters.DataSynchronizer.DataUploaders;

namespace SignIn.Presenters.DataSynchronizer
{
    public class EventDataUploader
    {
        public EventDataUploader(Int64 eid)
        {
            // Ids of zero or below are rejected before any lookup, and an id that finds no event
            // throws the same exception.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid, null);
            }
            _eventModel = BusinessInterfaceVisitor.GetInterface<IEventModel>();
            _currentEvent = _eventModel.GetModelByBusinessId(eid);
            if (_currentEvent == null)
            {
                throw new InvalidEventException(eid, null);
            }
            InitUploaders();
        }
        private readonly CLEvent _currentEvent;
        private readonly IEventModel _eventModel;

        /// <summary>
        /// The keys only fix the upload order, since Upload sorts by them, so the gap at 5 has no
        /// effect.
        /// </summary>
        private readonly IDictionary<int, IDataUploader> _uploaders = new Dictionary<int, IDataUploader>();

        private void InitUploaders()
        {
            // Clearing first lets a repeat call rebuild the set instead of failing on the
            // duplicate keys that Add rejects.
            _uploaders.Clear();

            _uploaders.Add(1, new Join4CombineModifiedResultUploader(_currentEvent.EventId));
            _uploaders.Add(2, new ScanLogUploader(_currentEvent.EventId));
            _uploaders.Add(3, new PrintCardLogUploader(_currentEvent.EventId));
            _uploaders.Add(4, new JoinOfflinePayLogUploader(_currentEvent.EventId));
            _uploaders.Add(6, new ScanFailedLogUploader(_currentEvent.EventId));
        }

        public DataResult Upload(IViewBase view = null)
        {
            DataResult result = new DataResult();
            try
            {
                // The keys are sorted, so the order is 1, 2, 3, 4 and then 6.
                foreach (var uploader in _uploaders.OrderBy(t => t.Key))
                {
                    var dataUploader = uploader.Value;
                    if (view != null)
                    {
                        view.ShowProgress(0, string.Format(SR.GetResource("正在上传[{0}]数据..."), dataUploader.DataTypeDescription), true);
                    }
                    var successedDatas = dataUploader.Upload();
                    // The indexer overwrites, so two uploaders that report the same DataType keep
                    // only the later one's data.
                    result.SuccessedDatas[dataUploader.DataType] = successedDatas;
                }
                result.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                // Data from uploaders that finished before the failure stays in SuccessedDatas.
                result.IsSuccessed = false;
                result.LastError = ex;
            }
            finally
            {
                result.EndTime = DateTime.Now;
            }
            return result;
        }
    }
}

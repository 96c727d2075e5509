/*
 * Keeps a list of failed identification results, each time-stamped when recorded, so a count of
 * failures can be read and cleared; adding and clearing are done under a lock on the list.
 */
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;

namespace SignIn.FaceIdentify.Engines
{
    /// <summary>
    /// 失败结果监测器
    /// </summary>
    internal class FaceIdentifyFailedMonitor
    {
        readonly IList<FailedRecordInfo> _failedRecords = new List<FailedRecordInfo>();

        internal FaceIdentifyFailedMonitor()
        {
        }

        /// <summary>
        /// 记录失败结果数据
        /// </summary>
        /// <param name="base64ImageData"></param>
        /// <param name="result"></param>
        public void RecordFailedCompareResult(string base64ImageData, FaceIdentifyResult result)
        {
            // Only non-success results are accepted; a null result or one marked Success throws
            // ArgumentException.
            if (result == null || result.ResultType == FaceIdentifyResultType.Success)
            {
                throw new ArgumentException(SR.GetResource("无效的人脸识别失败结果！"));
            }

            var failed = new FailedRecordInfo()
            {
                IdentifyResult = result,
                Base64ImageData = base64ImageData
            };

            lock (_failedRecords)
            {
                _failedRecords.Add(failed);
            }
        }

        /// <summary>
        /// Returns how many failures have been recorded since construction or the last Reset.
        /// </summary>
        public int GetFailedCount()
        {
            return _failedRecords.Count;
        }

        public void Reset()
        {
            lock(_failedRecords)
            {
                _failedRecords.Clear();
            }
        }

        /// <summary>
        /// One recorded failure; RecordTime is taken from the clock when the record is created, not
        /// when the failure happened.
        /// </summary>
        class FailedRecordInfo
        {
            public FailedRecordInfo()
            {
                RecordTime = DateTime.Now;
            }

            public DateTime RecordTime { get; private set; }

            public FaceIdentifyResult IdentifyResult { get; set; }

            public string Base64ImageData { get; set; }
        }
        
    }
}

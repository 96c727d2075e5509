/*
 * Describes uploading one local file for an event, with a status and failure text for the upload
 * and for its callback, plus a batch number, a remote path and a free Tag.
 */
using System;

namespace SignIn.Entity
{
    public class UploadTask
    {
        public UploadTask(Int64 eid, string localFullPath)
        {
            // Zero or negative event ids are rejected. An empty or whitespace path also throws
            // ArgumentNullException, not only a null one.
            if (eid <= 0) throw new ArgumentOutOfRangeException("eid");
            if (string.IsNullOrWhiteSpace(localFullPath)) throw new ArgumentNullException("localFullPath");
            this.EventId = eid;
            this.LocalFileFullPath = localFullPath;
        }

        public Int64 EventId { get; private set; }

        public string BatchNo { get; set; }

        public string LocalFileFullPath { get; private set; }

        public string RemoteFilePath { get; set; }

        public TaskStatus Status { get; set; }

        public string FailedMessage { get; set; }

        public TaskStatus CallbackStatus { get; set; }

        public string CallbackFailedMessage { get; set; }


        /// <summary>
        /// 任务执行时需要保留的数据
        /// </summary>
        public object Tag { get; set; }
    }
}

/*
 * Tracks one batch of uploads by pairing a fixed expected task count with a thread-safe bag of
 * finished tasks, so completion can be checked while tasks finish on other threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SignIn.Entity
{
    public class BackgroundRunUploadTask
    {
        public BackgroundRunUploadTask(string batchNo, int allTaskCount, IEnumerable<UploadTask> completedTasks = null)
        {
            if (string.IsNullOrWhiteSpace(batchNo))
            {
                throw new ArgumentNullException("batchNo");
            }
            if (allTaskCount <= 0)
            {
                throw new ArgumentOutOfRangeException("allTaskCount");
            }
            this.BatchNo = batchNo;
            this.AllTaskCount = allTaskCount;
            // Any supplied tasks are copied into a new bag, so later additions do not change the
            // caller's collection.
            this.CompletedTasks = completedTasks == null ? new ConcurrentBag<UploadTask>() : new ConcurrentBag<UploadTask>(completedTasks);
        }
        public string BatchNo
        {
            get;
            private set;
        }

        public ConcurrentBag<UploadTask> CompletedTasks
        {
            get;
            private set;
        }
        public int AllTaskCount
        {
            get;
            private set;
        }
        public bool IsCompleted
        {
            get
            {
                // This is an equality test, not >=. With 3 expected tasks it is true at exactly 3
                // entries and false again if a 4th is added. The bag also keeps duplicates.
                return AllTaskCount == CompletedTasks.Count;
            }
        }

        public object Tag
        {
            get;
            set;
        }
    }
}

/*
 * Splits a list of joins into fixed-size batches and uploads them in order through the event join
 * model. It stops at the first failure unless the view asks to retry. The constructor builds the
 * batches once. Each batch keeps its success flag and last error, so DoWorker can be called again
 * and resumes from the lowest unfinished batch. Progress text goes to the view if one was given,
 * otherwise to the application-wide reporter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters.Import
{
    public class JoinImportWorker
    {
        private class ImportTask
        {
            public int TaskId { get; set; }
            public List<CLEventUserJoin> Joins { get; set; }
            public bool Successed { get; set; }
            public Exception LastError { get; set; }
        }

        public JoinImportWorker(List<CLEventUserJoin> joins, int pageSize, IImportEventJoinViewV1 importView = null)
        {
            // An empty list is rejected too, with the same ArgumentNullException.
            if (joins == null || joins.Count <= 0) throw new ArgumentNullException("joins");
            _sourceJoins = new ReadOnlyCollection<CLEventUserJoin>(joins);
            // A zero or negative page size falls back to the built-in default.
            ImportUploadBatchSize = pageSize <= 0?Builtin.ImportUploadBatchSize:pageSize;
            _importModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _importView = importView;

            BuildTasks();
        }

        public int ImportUploadBatchSize { get; private set; }

        private readonly ReadOnlyCollection<CLEventUserJoin> _sourceJoins;
        private readonly IDictionary<int, ImportTask> _tasks = new Dictionary<int, ImportTask>();
        private readonly IEventJoinModel _importModel;
        private readonly IImportEventJoinViewV1 _importView;

        private void BuildTasks()
        {
            _tasks.Clear();

            // Ceiling division: 25 joins with a size of 10 give 2 + 1 = 3 tasks, keyed 0, 1 and 2.
            for (var i = 0; i < _sourceJoins.Count / ImportUploadBatchSize + (_sourceJoins.Count % ImportUploadBatchSize > 0 ? 1 : 0); i++)
            {
                var task = new ImportTask { TaskId = i };
                // With 25 joins and a size of 10, task 2 skips 20 and takes the last 5.
                var joins = _sourceJoins.Skip(i * ImportUploadBatchSize).Take(ImportUploadBatchSize).ToList();
                task.Joins = joins;
                _tasks.Add(i, task);
            }
        }

        private void ShowProgress(int progress, string useState)
        {
            if (_importView != null) _importView.ShowProgress(progress, useState, true);
            else if (ApplicationFramework.ProgressReporter != null) 
                ApplicationFramework.ProgressReporter(progress, useState, true);
        }

        public void DoWorker()
        {
            // When every task has succeeded, nothing is uploaded.
            if (_tasks.Any(t=>!t.Value.Successed))
            {
                int taskId = _tasks.Where(t => !t.Value.Successed).Select(t => t.Value.TaskId)
                            .Min();
                while (true)
                {
                    // The loop ends once taskId passes the highest key.
                    if (!_tasks.ContainsKey(taskId)) break;

                    var task = _tasks[taskId];
                    try
                    {
                        // For task 2 of 25 joins with a size of 10, the text shows the range
                        // 20-25. The progress value passed is always 0.
                        ShowProgress(0, string.Format(SR.GetResource("正在导入第{0}-{1}条数据..."), taskId * ImportUploadBatchSize,
                            taskId * ImportUploadBatchSize + task.Joins.Count));

                        DoImportTask(task);

                        task.LastError = null;
                        task.Successed = true;
                        // taskId advances only on success, so an accepted retry runs the same task
                        // again.
                        taskId++;
                    }
                    catch(Exception ex)
                    {
                        task.LastError = ex;
                        // Without a view, or when the view declines, the loop stops and leaves
                        // this task unsuccessful for a later DoWorker call to resume.
                        if (_importView == null || !_importView.ShowRetryMessage(ex)) break;
                    }
                }
            }
        }

        private void DoImportTask(ImportTask task)
        {
            _importModel.ImportJoins(task.Joins);
        }
    }
}

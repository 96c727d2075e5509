/*
 * Base for readers that turn an import file into participant objects on a BackgroundWorker. The
 * constructor checks the config and the file, then wires the worker. After that, Read runs
 * InnerReadJoins in the background, and the worker's completion is raised again as ReadCompleted.
 * Subclasses put their result or cancel flag on the DoWorkEventArgs and report progress through
 * OnProgressChanged. They pass each built object through InitializeJoin so the optional
 * Initializer can adjust or replace it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.Import.Readers
{
    /// <summary>
    /// 抽象的参会人读取器
    /// </summary>
    public abstract class AbstractJoinReader : IJoinReader
    {
        #region ------ .ctor ------

        protected AbstractJoinReader(ImportConfig config)
        {
            if (config == null) { throw new ArgumentNullException("config"); }
            // This calls the abstract SupportFileTypes before any subclass constructor body has
            // run, so overrides must not depend on subclass instance state. It throws for an empty
            // path, a missing file or an unlisted extension.
            EnsureFileSupport(config.SourceFileName);
            // A null match list, or one with no entry flagged IsImport, is rejected.
            if (config.FieldMatchInfos == null ||
                config.FieldMatchInfos.Count(t => t.IsImport) <= 0)
            {
                throw new ArgumentException(SR.GetResource("无效的字段匹配信息"));
            }

            Config = config;

            ReadWorker.DoWork += ReadWorker_DoWork;
            ReadWorker.RunWorkerCompleted += ReadWorker_RunWorkerCompleted;
        }
        void ReadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnReadCompleted(e);
        }
        void ReadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions are stored in Result rather than rethrown, so the worker reports no
            // Error. ReadCompleted handlers must check whether Result is an Exception or the
            // reader's output.
            try { InnerReadJoins(e); }
            catch (Exception ex) { e.Result = ex; }
        }
        #endregion

        #region ------ properties ------

        /// <summary>
        /// 配置对象
        /// </summary>
        public ImportConfig Config { get; private set; }

        /// <summary>
        /// 所有支持的文件扩展名
        /// </summary>
        protected abstract string[] SupportFileTypes { get; }


        /// <summary>
        /// The worker supports cancellation, but subclasses must poll CancellationPending themselves
        /// for CancelRead to have any effect.
        /// </summary>
        protected readonly BackgroundWorker ReadWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        #endregion

        #region ------ IJoinReader ------

        /// <summary>
        /// 读取参会人并根据匹配参会人数据转换为参会人对象
        /// </summary>
        public void Read()
        {
            // A call made while a read is running is ignored, not queued.
            if (!ReadWorker.IsBusy) { ReadWorker.RunWorkerAsync(); }
        }
        
        /// <summary>
        /// 读取参会人并根据匹配参会人数据转换为参会人对象
        /// </summary>
        protected virtual void InnerReadJoins(DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// 取消当前所有参会人读取
        /// </summary>
        public void CancelRead()
        {
            // This only sets CancellationPending; the read stops where the subclass next checks
            // it.
            if (ReadWorker.IsBusy) { ReadWorker.CancelAsync(); }
        }

        /// <summary>
        /// 确保文件受支持
        /// </summary>
        protected void EnsureFileSupport(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) { throw new ArgumentException(SR.GetResource("无效的文件路径"), "filePath"); }
            if (!File.Exists(filePath)) { throw new FileNotFoundException(SR.GetResource("无效的文件路径"), filePath); }

            string extensionName = Path.GetExtension(filePath);
            // Path.GetExtension keeps the leading dot ("a.csv" gives ".csv"), and IsSupport
            // compares that case-insensitively. A name with no extension fails here.
            if (string.IsNullOrEmpty(extensionName) || !IsSupport(extensionName))
            {
                throw new NotSupportedException(SR.GetResource("不支持的文件类型！"));
            }
        }

        /// <summary>
        /// 是否支持指定的文件
        /// </summary>
        public bool IsSupport(string fileType)
        {
            return SupportFileTypes.Any(t => string.Equals(t, fileType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 读取的进度发生变化。
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// 引发的进度发生变化
        /// </summary>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs args)
        {
            // The shown readers call this from inside DoWork, not through ReportProgress, so
            // handlers run on the worker thread.
            EventHandler<ProgressChangedEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// 将文件中匹配的参会人都读取完成并转换为参会人对象后触发。
        /// </summary>
        public event EventHandler<RunWorkerCompletedEventArgs> ReadCompleted;

        /// <summary>
        /// 引发读取完成事件
        /// </summary>
        protected virtual void OnReadCompleted(RunWorkerCompletedEventArgs args)
        {
            EventHandler<RunWorkerCompletedEventArgs> handler = ReadCompleted;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion

        #region ------ 初始化参会人 ------

        /// <summary>
        /// 参会人初始化器
        /// </summary>
        public ImportJoinInitializer Initializer { get; set; }

        /// <summary>
        /// 初始化读取的参会人
        /// </summary>
        protected virtual CLEventUserJoin InitializeJoin(CLEventUserJoin join)
        {
            // A null join, or a missing Initializer, passes through unchanged; otherwise the
            // delegate's return value replaces the join.
            if (join != null && Initializer != null) { return Initializer(join); }

            return join;
        }
        #endregion
    }
}

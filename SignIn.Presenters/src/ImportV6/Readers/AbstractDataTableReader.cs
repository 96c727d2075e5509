/*
 * Base for readers that copy the rows of an import file into Config.SourceData. The constructor
 * checks three things: the config is present, the file exists with an extension listed in the
 * subclass's SupportFileTypes, and at least one field relation is marked for import. A subclass
 * then overrides ReadToSourceTable and reports progress through OnProgressChanged.
 */
using SignIn.Entity.Import;
using SignIn.Framework.Extensions;
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;

namespace SignIn.Presenters.ImportV6.Readers
{
    /// <summary>
    /// 数据表读取器基类。
    /// </summary>
    public abstract class AbstractDataTableReader : IDataTableReader
    {
        #region Properties

        /// <summary>
        /// This is read from the base constructor before the subclass constructor body runs, so
        /// overrides must not depend on subclass fields.
        /// </summary>
        protected abstract string[] SupportFileTypes { get; }
        public ImportJoinLog Config { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// 实例化一个 <see cref="AbstractDataTableReader"/>。
        /// </summary>
        /// <param name="config">导入相关配置信息，不能为 null。</param>
        protected AbstractDataTableReader(ImportJoinLog config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // The checks run in this order, so a missing or unsupported file is reported before
            // bad field relations.
            this.EnsureFileSupport(config.SourceFileName);

            if (config.FieldRelations == null || config.FieldRelations.Count(t => t.IsImport) <= 0)
            {
                throw new ArgumentException("无效的字段匹配信息");
            }

            this.Config = config;
        }
        #endregion

        #region Methods

        /// <summary>
        /// 将数据表中的数据读取到缓存。
        /// </summary>
        public virtual void ReadToSourceTable()
        {
        }
        
        protected void EnsureFileSupport(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException("无效的文件路径", "filePath");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("无效的文件路径", filePath);
            }

            // GetExtension keeps the leading dot, and a name with no extension gives an empty
            // string, which is rejected.
            string fileType = System.IO.Path.GetExtension(filePath);

            if (string.IsNullOrEmpty(fileType) || !this.IsSupport(fileType))
            {
                throw new NotSupportedException("不支持的文件类型！");
            }
        }

        /// <summary>
        /// The comparison ignores case, so extensions that differ only in case match the same
        /// entry.
        /// </summary>
        public bool IsSupport(string fileType)
        {
            return this.SupportFileTypes.Any(t => string.Equals(t, fileType, StringComparison.OrdinalIgnoreCase));
        }

        #endregion Methods

        #region Events 

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        #endregion
        protected virtual void OnProgressChanged(ProgressChangedEventArgs args)
        {
            // Handlers receive this reader as the sender.
            if (this.ProgressChanged != null) this.ProgressChanged(this, args);
        }
    }
}

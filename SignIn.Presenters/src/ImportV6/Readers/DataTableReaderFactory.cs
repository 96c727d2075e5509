/*
 * Picks the reader class for an import file from its extension: CSV gets CsvDataTableReader, and
 * either Excel extension gets ExcelDataTableReader. The config checks of the reader base are
 * repeated here first. An unknown or missing extension yields null rather than an exception.
 */
using SignIn.Entity.Import;
using SignIn.Framework.Constants;
using System;
using System.IO;
using System.Linq;

namespace SignIn.Presenters.ImportV6.Readers
{
    /// <summary>
    /// 数据表读取器工厂类。
    /// </summary>
    internal class DataTableReaderFactory
    {
        #region Methods

        /// <summary>
        /// 获取特定文件的数据表读取器。
        /// </summary>
        /// <param name="importConfig">导入相关配置信息，不能为 null。</param>
        /// <returns>指定文件类型的数据表读取器实例</returns>
        internal static IDataTableReader GetDataTableReader(ImportJoinLog importConfig)
        {
            if (importConfig == null)
            {
                throw new ArgumentNullException("importConfig");
            }

            if (string.IsNullOrEmpty(importConfig.SourceFileName))
            {
                throw new ArgumentException("无效的导入文件路径");
            }

            if (importConfig.FieldRelations == null || importConfig.FieldRelations.Count(t => t.IsImport) <= 0)
            {
                throw new ArgumentException("无效的字段匹配信息");
            }

            // The extension comparison ignores case. The reader constructors then also check that
            // the file exists, and they throw FileNotFoundException if it does not.
            string fileType = Path.GetExtension(importConfig.SourceFileName);

            if (!string.IsNullOrEmpty(fileType))
            {
                if (fileType.Equals(FileType.CsvFileExtensionUpper, StringComparison.OrdinalIgnoreCase))
                {
                    return new CsvDataTableReader(importConfig);
                }
                else if (fileType.Equals(FileType.Excel2003FileExtensionUpper, StringComparison.OrdinalIgnoreCase)
                    || fileType.Equals(FileType.Excel2007FileExtensionUpper, StringComparison.OrdinalIgnoreCase))
                {
                    return new ExcelDataTableReader(importConfig);
                }
            }

            // Callers must handle null for unsupported files.
            return null;
        }

        #endregion Methods
    }
}

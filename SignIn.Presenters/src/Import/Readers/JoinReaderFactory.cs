/*
 * Chooses the reader for an import file from its extension, after checking the config the same way
 * the reader constructors do.
 */
using System;
using System.IO;
using System.Linq;
using SignIn.Entity.Import;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.Import.Readers
{
    /// <summary>
    /// 参会人数据导入
    /// </summary>
    internal static class JoinReaderFactory
    {
        internal static IJoinReader GetJoinReader(ImportConfig importConfig)
        {
            if (importConfig == null) { throw new ArgumentNullException("importConfig"); }
            if (string.IsNullOrEmpty(importConfig.SourceFileName)) { throw new ArgumentException(SR.GetResource("无效的导入文件路径")); }
            if (importConfig.FieldMatchInfos == null ||
                importConfig.FieldMatchInfos.Count(t => t.IsImport) <= 0)
            {
                throw new ArgumentException(SR.GetResource("无效的字段匹配信息"));
            }

            string extensionName = Path.GetExtension(importConfig.SourceFileName);
            // Extensions are compared case-insensitively against the CSV constant and the two
            // Excel constants. A name with no extension, or with any other extension, returns null
            // rather than throwing, so callers must check the result. File existence is checked
            // later, by the reader's constructor.
            if (!string.IsNullOrEmpty(extensionName))
            {
                if (extensionName.Equals(FileType.CsvFileExtensionUpper, StringComparison.OrdinalIgnoreCase))
                {
                    return new CsvJoinReader(importConfig);
                }
                if (extensionName.Equals(FileType.Excel2003FileExtensionUpper, StringComparison.OrdinalIgnoreCase)
                    || extensionName.Equals(FileType.Excel2007FileExtensionUpper, StringComparison.OrdinalIgnoreCase))
                {
                    return new ExcelJoinReader(importConfig);
                }
            }

            return null;
        }
    }
}

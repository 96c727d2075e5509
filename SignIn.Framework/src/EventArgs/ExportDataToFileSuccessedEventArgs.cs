/*
 * Reports a finished export to a file, giving a data type label, the file path and the number of
 * rows written.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 导出数据成功事件参数
    /// </summary>
    public class ExportDataToFileSuccessedEventArgs:System.EventArgs
    {
        public ExportDataToFileSuccessedEventArgs(string dataType,string file,int rowCount)
        {
            // Values are stored exactly as passed. Nothing rejects a null path or a negative row
            // count, so handlers should not assume either is valid.
            DataType = dataType;
            FilePath = file;
            ExportDataRowCount = rowCount;
        }

        /// <summary>
        /// 导出的数据类型
        /// </summary>
        public string DataType { get; private set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// 导出数据行数
        /// </summary>
        public int ExportDataRowCount { get; private set; }
    }
}

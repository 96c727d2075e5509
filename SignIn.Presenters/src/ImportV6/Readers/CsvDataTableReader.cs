/*
 * Reads a CSV import file into Config.SourceData, one DataTable row per non-blank data line. The
 * file is opened with the encoding FileHelper detects, and the first row is read and dropped as
 * the title row. Each later row is copied cell by cell into the columns given by ColIndex in the
 * field relations. Reading stops at the end of the file or after a run of blank rows as long as
 * ImportSourceFileDefaultMaxEmptyRowCount.
 */
using SignIn.Entity.Import;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace SignIn.Presenters.ImportV6.Readers
{
    /// <summary>
    /// CSV 文件数据表读取器。
    /// </summary>
    public class CsvDataTableReader : AbstractDataTableReader
    {
        #region Constructors

        /// <summary>
        /// 实例化一个 <see cref="CsvDataTableReader"/>。
        /// </summary>
        /// <param name="importConfig">导入相关配置信息，不能为 null。</param>
        public CsvDataTableReader(ImportJoinLog importConfig)
            : base(importConfig) 
        {
        }

        #endregion Constructors

        #region Properties

        protected override string[] SupportFileTypes
        {
            get { return new[] { FileType.CsvFileExtensionUpper }; }
        }
       
        #endregion

        #region Methods

        /// <summary>
        /// 将数据表中的数据读取到缓存。
        /// </summary>
        public override void ReadToSourceTable()
        {
            using (var csvRead = new CSVReader(new StreamReader(this.Config.SourceFileName, FileHelper.GetFileEncodeType(this.Config.SourceFileName))))
            {
                // This first row is the title row; the next read overwrites it, so its values are
                // never stored.
                List<object> fields = csvRead.ReadRow();

                Int32 count = 0;
                Int32 emptyRowCount = 0;

                while (true)
                {
                    // count goes up before the read, so the message numbers data rows from 1 and
                    // does not count the title row.
                    count++;
                    this.OnProgressChanged(new ProgressChangedEventArgs(0, string.Format(SR.GetResource("正在读取第[{0}]行数据..."), count)));
                    fields = csvRead.ReadRow();

                    if (fields == null || fields.Count <= 0)
                    {
                        break;
                    }

                    if (!this.IsEmptyRow(fields))
                    {
                        emptyRowCount = 0;

                        var newRow = this.Config.SourceData.NewRow();

                        foreach (var r in this.Config.FieldRelations)
                        {
                            // A row shorter than a ColIndex leaves that column of the new row at
                            // its default value.
                            if (fields.Count > r.ColIndex)
                            {
                                //字段匹配信息中的列顺序与数据顺序完全对应！
                                newRow[r.ColIndex] = fields[r.ColIndex];
                            }
                        }

                        this.Config.SourceData.Rows.Add(newRow);
                    }
                    else
                    {
                        // Blank rows are not stored, and a non-blank row resets the run, so only
                        // consecutive blank rows end reading early.
                        emptyRowCount++;

                        if (emptyRowCount >= DefaultValueConstants.ImportSourceFileDefaultMaxEmptyRowCount)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A row is blank when every mapped column present in it is null or empty. Cells in
        /// unmapped columns are ignored, and a row shorter than every ColIndex counts as blank.
        /// </summary>
        private Boolean IsEmptyRow(List<object> row)
        {
            foreach (var r in Config.FieldRelations)
            {
                if (r.ColIndex < row.Count)
                {
                    var cell = row[r.ColIndex];

                    if (cell != null && !String.IsNullOrEmpty(cell.ToString()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion Methods
    }
}

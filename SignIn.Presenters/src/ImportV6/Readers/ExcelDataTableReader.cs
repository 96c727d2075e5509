/*
 * Reads the first worksheet of an Excel import file into Config.SourceData using NPOI.
 * WorkbookFactory.Create loads the whole workbook and handles both Excel formats, and the file is
 * closed before any rows are read. The sheet's first row is treated as the title row. Each later
 * non-blank row becomes one DataTable row, with cells turned into strings by ExcelHelper. Reading
 * stops at the last row or after a run of blank rows as long as
 * ImportSourceFileDefaultMaxEmptyRowCount.
 */
using NPOI.SS.UserModel;
using SignIn.Entity;
using SignIn.Entity.Import;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.ComponentModel;
using System.IO;

namespace SignIn.Presenters.ImportV6.Readers
{
    /// <summary>
    /// Excel 数据表读取器。
    /// </summary>
    public class ExcelDataTableReader : AbstractDataTableReader
    {
        #region Constructors

        /// <summary>
        /// 实例化一个 <see cref="ExcelDataTableReader"/>。
        /// </summary>
        /// <param name="importConfig">导入相关配置信息，不能为 null。</param>
        public ExcelDataTableReader(ImportJoinLog importConfig)
            : base(importConfig) 
        { 
        
        }
                
        #endregion Constructors

        #region Methods

        protected override string[] SupportFileTypes
        {
            get { return new[] { FileType.Excel2003FileExtensionUpper, FileType.Excel2007FileExtensionUpper }; }
        }

        /// <summary>
        /// 将数据表中的数据读取到缓存。
        /// </summary>
        public override void ReadToSourceTable()
        {
            IWorkbook workbook;

            using (FileStream stream = new FileStream(this.Config.SourceFileName, FileMode.Open, FileAccess.Read))
            {
                // The stream is needed only while loading; the workbook stays in memory after the
                // using block closes the stream.
                workbook = WorkbookFactory.Create(stream);
            }

            ISheet sheet = workbook.GetSheetAt(0);
            Int32 firstIndex = sheet.FirstRowNum;
            Int32 lastIndex = sheet.LastRowNum;

            if (firstIndex >= 0)
            {
                int emptyRowCount = 0;

                // Starting at firstIndex + 1 skips the title row, and LastRowNum is inclusive.
                // Progress uses the sheet row index, so with the title at row 0 the first data row
                // reports 1.
                for (Int32 i = firstIndex + 1; i <= lastIndex; i++)
                {
                    this.OnProgressChanged(new ProgressChangedEventArgs(0, string.Format(SR.GetResource("正在读取第[{0}]行数据..."), i)));
                    IRow currentRow = sheet.GetRow(i);

                    // GetRow returns null for rows with no stored cells. These are skipped without
                    // counting toward the blank-row limit.
                    if (currentRow != null)
                    {
                        if (!this.IsEmptyRow(currentRow))
                        {
                            emptyRowCount = 0;

                            var newRow = Config.SourceData.NewRow();

                            foreach (ImportFileTitle2JoinFieldRelation m in Config.FieldRelations)
                            {
                                // LastCellNum is one past the last cell index, so > ColIndex keeps
                                // the read inside the row, and the column count check keeps the
                                // write inside the table.
                                if (Config.SourceData.Columns.Count > m.ColIndex
                                        && currentRow.LastCellNum > m.ColIndex)
                                {
                                    var cell = currentRow.GetCell(m.ColIndex);

                                    if (cell != null)
                                    {
                                        newRow[m.ColIndex] = ExcelHelper.GetCellStringValue(cell);
                                    }
                                }
                            }

                            this.Config.SourceData.Rows.Add(newRow);
                        }
                        //当空行达到一定数量时，退出
                        else
                        {
                            emptyRowCount++;

                            if (emptyRowCount >= DefaultValueConstants.ImportSourceFileDefaultMaxEmptyRowCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the CSV reader, every cell of the row is checked, including unmapped columns, so
        /// text in an unmapped column keeps the row.
        /// </summary>
        private Boolean IsEmptyRow(IRow row)
        {
            Boolean result = true;

            foreach (var cell in row.Cells)
            {
                if (!String.IsNullOrEmpty(ExcelHelper.GetCellStringValue(cell)))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        #endregion Methods
    }
}

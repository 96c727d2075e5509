/*
 * Reads the first worksheet of an Excel import file into participant objects on the base reader's
 * worker thread. NPOI's WorkbookFactory loads the whole workbook, and the sheet's first row is
 * treated as the header. Each later row goes through an empty-run check and ConvertToJoin. That
 * method sets channel and ticket from the event when multiple-ticket import is on, then writes
 * each imported, matched column as cell text. A failed cell read is rethrown with its row and
 * column, and the base worker catches it into the completion Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using SignIn.Entity;
using SignIn.Entity.Import;
using static SignIn.Framework.Builtin;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.Exceptions;

namespace SignIn.Presenters.Import.Readers
{
    /// <summary>
    /// Excel 文件导入支持
    /// </summary>
    internal class ExcelJoinReader : AbstractJoinReader
    {
        #region ------ .ctor ------


        public ExcelJoinReader(ImportConfig config) : base(config) {}
        #endregion

        #region ------ AbstractJoinReader.Override ------

        /// <summary>
        /// 支持的类型
        /// </summary>
        protected override string[] SupportFileTypes { get { return new[] { FileType.Excel2003FileExtensionUpper, FileType.Excel2007FileExtensionUpper }; } }

        protected override void InnerReadJoins(DoWorkEventArgs e)
        {
            var joins = new List<CLEventUserJoin>();

            #region ======= 读取 Excel(Sheet1) ==========
            
            IWorkbook workbook;
            // The stream is closed once WorkbookFactory.Create returns; the rest of the read works
            // on the workbook held in memory.
            using (FileStream fs = new FileStream(Config.SourceFileName, FileMode.Open, FileAccess.Read))
            {
                workbook = WorkbookFactory.Create(fs);
            }
            ISheet sheet = workbook.GetSheetAt(0);

            //Excel 读取
            int firstRowIdx = sheet.FirstRowNum;
            int lastRowIdx = sheet.LastRowNum;
            if (firstRowIdx >= 0)
            {
                int continueEmptyRowCext = 0;//指定空白行计数
                // The loop starts one past FirstRowNum so the first physical row is skipped as the
                // header; LastRowNum is inclusive.
                for (var rowIdx = firstRowIdx + 1; rowIdx <= lastRowIdx; rowIdx++)
                {
                    if (ReadWorker.CancellationPending) { e.Cancel = true; return; }
                    // Progress shows the zero-based sheet row index, whereas the CSV reader counts
                    // data rows.
                    OnProgressChanged(new ProgressChangedEventArgs(0, string.Format(SR.GetResource("正在读取第[{0}]行数据..."), rowIdx)));

                    IRow row = sheet.GetRow(rowIdx);
                    // Rows absent from the sheet come back null and are skipped without touching
                    // the counter, so they neither extend nor break a run of empty rows.
                    if (row != null)
                    {
                        // As in the CSV reader, only an unbroken run of
                        // ImportSourceFileDefaultMaxEmptyRowCount empty rows ends the read; a
                        // non-empty row resets the run.
                        if (IsEmptyRow(row))//空白行
                        {
                            continueEmptyRowCext++;
                            if (continueEmptyRowCext >= DefaultValueConstants.ImportSourceFileDefaultMaxEmptyRowCount) { break; }
                        }
                        else
                        {
                            continueEmptyRowCext = 0;//重置计数器

                            CLEventUserJoin join = ConvertToJoin(row);
                            joins.Add(join);
                        }
                    }
                }
            }
            #endregion

            e.Result = joins;
        }

        #region ------- 私有方法 ------
        /// <summary>
        /// 是否时空白行
        /// </summary>
        private bool IsEmptyRow(IRow row)
        {
            bool isEmpty = true;
            // Unlike the CSV check, every cell present in the row counts, whether mapped to an
            // import field or not, so a value in any column keeps the row.
            foreach (var cell in row.Cells)
            {
                if (!string.IsNullOrEmpty(cell.GetCellStringValue(null)))
                {
                    isEmpty = false;
                    break;
                }
            }

            return isEmpty;
        }

        /// <summary>
        /// 将行格式转换为参会人对象
        /// </summary>
        private CLEventUserJoin ConvertToJoin(IRow row)
        {
            // ImportedLine takes NPOI's zero-based RowNum, so with the header in row 0 the first
            // data row records 1.
            CLEventUserJoin join = new CLEventUserJoin { ImportedLine = row.RowNum };
            TryProcessCateAndTicket(join, row);//通道与票种
            foreach (var matchInfo in Config.FieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null))
            {
                int colIdx = matchInfo.ColIndex;
                try
                {
                    // A cell that does not exist comes back null and leaves that field unset.
                    ICell cell = row.GetCell(colIdx);
                    if (cell != null)
                    {
                        // The matched field is passed to GetCellStringValue, so the text may be
                        // formatted for that target field; the channel and ticket lookups pass
                        // null instead.
                        string cellValue = cell.GetCellStringValue(matchInfo.MatchedField);
                        join.SetEventJoinFieldValue(matchInfo.MatchedField, cellValue);
                    }
                }
                catch (Exception ex)
                {
                    // The column is reported one-based, so ColIndex 2 appears as column 3, while
                    // the row is the zero-based RowNum.
                    throw new SignInBaseException(string.Format(
                        SR.GetResource("第[{0}]行中第[{1}]列数据读取失败，错误信息：{2}"), row.RowNum, colIdx + 1, ex.Message), ex);
                }
            }

            return InitializeJoin(join);
        }

        /// <summary>
        /// This applies the same rules as the CSV version. An exact name match on the 通道 cell picks
        /// the channel, and otherwise the event's first channel is used. A ticket is taken only
        /// when the 票种 cell matches a title within that channel. A missing cell comes back null, so
        /// no bounds check is made.
        /// </summary>
        private void TryProcessCateAndTicket(CLEventUserJoin join, IRow row)
        {
            if (Config.IsMultipleTicketImport)
            {
                HYJoinCate cate = null;
                var matchInfo = Config.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "通道");
                if (matchInfo != null)
                {
                    int colIdx = matchInfo.ColIndex;
                    ICell cell = row.GetCell(colIdx);
                    if (cell != null)
                    {
                        var valueText = cell.GetCellStringValue(null);
                        if (!string.IsNullOrEmpty(valueText))
                        {
                            cate = Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == valueText);//匹配的通道
                        }
                    }
                }

                cate = cate ?? Config.ObjectEvent.JoinCates.FirstOrDefault();//如果没有找到
                if (cate != null)
                {
                    join.JoinCateId = cate.CateId;
                    join.JoinCateName = cate.Name;

                    var ticketMatchInfo = Config.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "票种");
                    if (ticketMatchInfo != null)
                    {
                        int colIdx = ticketMatchInfo.ColIndex;
                        ICell cell = row.GetCell(colIdx);
                        if (cell != null)
                        {
                            var valueText = cell.GetCellStringValue(null);
                            if (!string.IsNullOrEmpty(valueText))
                            {
                                var ticket = cate.Tickets.FirstOrDefault(t => t.Title == valueText);
                                if (ticket != null)
                                {
                                    join.TicketId = ticket.TicketId;
                                    join.TicketPrice = ticket.Price;
                                    join.TicketTitle = ticket.Title;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #endregion

    }
}

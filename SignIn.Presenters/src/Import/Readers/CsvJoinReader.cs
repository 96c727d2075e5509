/*
 * Reads a CSV import file row by row into participant objects on the base reader's worker thread.
 * InnerReadJoins skips the header and stops at end of input or after a run of consecutive empty
 * rows. It sends each non-empty row through ConvertToJoin. That method first fills channel and
 * ticket from the event's definitions when multiple-ticket import is on, then copies each
 * imported, matched column into the object. The finished list becomes the worker's Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SignIn.Entity;
using SignIn.Entity.Import;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.Import.Readers
{
    /// <summary>
    /// 参会人Csv文件读取器
    /// </summary>
    internal class CsvJoinReader : AbstractJoinReader
    {
        #region ------ .ctor ------
        public CsvJoinReader(ImportConfig config) : base(config) {}
        #endregion

        #region ------ AbstractJoinReader.Override ------

        protected override string[] SupportFileTypes { get { return new[] { FileType.CsvFileExtensionUpper }; } }

        /// <summary>
        /// 读取参会人并根据匹配参会人数据转换为参会人对象
        /// </summary>
        protected override void InnerReadJoins(DoWorkEventArgs e)
        {
            var joins = new List<CLEventUserJoin>();
            // The encoding comes from FileHelper.GetFileEncodeType for this file rather than from
            // the StreamReader default.
            using (CSVReader reader = new CSVReader(new System.IO.StreamReader(Config.SourceFileName, FileHelper.GetFileEncodeType(Config.SourceFileName))))
            {
                // The first row is read and discarded as the header, so data starts at the second
                // line of the file.
                List<object> row = reader.ReadRow(); //表头列数据
                int rowCount = 0;//记录行数
                int continueEmptyRowCext = 0;//指定空白行计数

                while (true)
                {
                    if (ReadWorker.CancellationPending) { e.Cancel = true; return; }

                    // rowCount goes up before the read, so the first data row is 1. Progress
                    // therefore counts data rows, and its percentage is always 0.
                    rowCount++;
                    OnProgressChanged(new ProgressChangedEventArgs(0, string.Format(SR.GetResource("正在读取第[{0}]行数据..."), rowCount)));

                    row = reader.ReadRow();
                    // A null or zero-length row marks the end of input.
                    if (row == null || row.Count <= 0) { break; }//是最后一行时退出

                    // Empty rows end the read only in an unbroken run. Each empty row raises the
                    // counter, and any non-empty row resets it. Reaching
                    // ImportSourceFileDefaultMaxEmptyRowCount stops reading. An empty row that is
                    // not part of such a run is skipped without producing a join.
                    if (IsEmptyRow(row))//空白行
                    {
                        continueEmptyRowCext++;
                        if (continueEmptyRowCext >= DefaultValueConstants.ImportSourceFileDefaultMaxEmptyRowCount) { break; }
                    }
                    else
                    {
                        continueEmptyRowCext = 0;//重置计数器

                        CLEventUserJoin join = ConvertToJoin(rowCount, row);
                        joins.Add(join);
                    }
                }
            }

            // This is not reached after cancellation, which returns early with e.Cancel set and no
            // Result.
            e.Result = joins;
        }

        #region ------- 私有方法 ------
        /// <summary>
        /// 是否时空白行
        /// </summary>
        private bool IsEmptyRow(List<object> row)
        {
            // Only imported, matched columns decide emptiness. Text in unmapped columns does not
            // keep a row, and a mapped column beyond the row's length counts as empty.
            foreach (var matchInfo in Config.FieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null))
            {
                if (matchInfo.ColIndex >= row.Count) { continue; }

                object value = row[matchInfo.ColIndex];
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 将行格式转换为参会人对象
        /// </summary>
        /// <param name="rowCount">行计数</param>
        private CLEventUserJoin ConvertToJoin(int rowCount, List<object> row)
        {
            CLEventUserJoin join = new CLEventUserJoin() { ImportedLine = rowCount + 1 };
            TryProcessCateAndTicket(join, row);//通道与票种
            foreach (var matchInfo in Config.FieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null))
            {
                // A row shorter than the mapping leaves the missing fields unset rather than
                // failing.
                if (matchInfo.ColIndex >= row.Count) { continue; }

                object value = row[matchInfo.ColIndex];                                
                join.SetEventJoinFieldValue(matchInfo.MatchedField, value);
            }

            return InitializeJoin(join);
        }

        /// <summary>
        /// This does nothing unless multiple-ticket import is on. The channel comes from an exact,
        /// case-sensitive name match on the cell under the column titled 通道. A missing column,
        /// short row, empty cell or unknown name falls back to the event's first channel. Ticket
        /// fields are set only when the 票种 cell exactly matches a ticket title inside that chosen
        /// channel.
        /// </summary>
        private void TryProcessCateAndTicket(CLEventUserJoin join, List<object> row)
        {
            if (Config.IsMultipleTicketImport)
            {
                HYJoinCate cate = null;
                var matchInfo = Config.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "通道");
                if (matchInfo != null && matchInfo.ColIndex < row.Count)
                {
                    object value = row[matchInfo.ColIndex];
                    if (value != null)
                    {
                        var valueText = value.ToString();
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
                    if (ticketMatchInfo != null && ticketMatchInfo.ColIndex < row.Count)
                    {
                        object value = row[ticketMatchInfo.ColIndex];
                        if (value != null)
                        {
                            var valueText = value.ToString();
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

        #endregion ------ ------

        #endregion
    }
}

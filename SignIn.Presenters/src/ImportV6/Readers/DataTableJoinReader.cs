/*
 * Turns the rows of Config.SourceData into CLEventUserJoin entities. ReadJoins walks the rows in
 * order and calls ConvertFromDataRow on each. That method first sets the channel and ticket when
 * multiple-ticket import is on, then copies every imported, matched column into the join, and
 * finally passes the join through the optional Initializer. Progress goes to the optional
 * ReadProgressReporter. A failure on any row escapes ReadJoins, so callers get either every row or
 * an exception.
 */
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SignIn.Presenters.ImportV6.Readers
{
    /// <summary>
    /// 数据表报名数据读取类。
    /// </summary>
    public class DataTableJoinReader
    {
        #region Constructors

        /// <summary>
        /// 实例化一个<see cref="DataTableJoinReader"/>。
        /// </summary>
        public DataTableJoinReader(ImportConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (config.SourceData == null)
            {
                throw new ArgumentException(SR.GetResource("无效的源数据"));
            }

            this.Config = config;
        }

        #endregion

        #region Properties

        public ImportConfig Config { get; private set; }
        
        /// <summary>
        /// Optional; when set, its return value replaces the join built from the row.
        /// </summary>
        public SignIn.Presenters.Import.Readers.ImportJoinInitializer Initializer { get; set; }

        public SignIn.Framework.ProgressReporter ReadProgressReporter { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// 将数据表中的报名数据读取为数据集。
        /// </summary>
        /// <returns>
        /// 报名数据集，如果转换过程中出现异常，则抛出异常，并不返回任何数据。
        /// </returns>
        public List<CLEventUserJoin> ReadJoins()
        {
            List<CLEventUserJoin> importJoins = new List<CLEventUserJoin>();

            for (int i = 0; i < this.Config.SourceData.Rows.Count; i++)
            {
                // The message numbers rows from 1, matching ImportedLine.
                this.ShowProgress(0, string.Format(SR.GetResource("正在读取第[{0}]条数据..."), i + 1));

                var join = ConvertFromDataRow(this.Config.SourceData.Rows[i], i);

                importJoins.Add(join);
            }

            return importJoins;
        }

        private void ShowProgress(Int32 progress, string useState)
        {
            if (this.ReadProgressReporter != null)
            {
                this.ReadProgressReporter(progress, useState, true);
            }
        }

        private CLEventUserJoin ConvertFromDataRow(DataRow dr, Int32 rowIndex)
        {
            // rowIndex 0 gives ImportedLine 1. This is the position in SourceData, not the file
            // line, since the file readers drop blank rows.
            CLEventUserJoin join = new CLEventUserJoin() { ImportedLine = rowIndex + 1 };

            TryProcessCateAndTicket(join, dr);

            foreach (var fieldMatchInfo in Config.FieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null))
            {
                try
                {
                    // The cell is looked up by the column's title, so SourceData columns must be
                    // named after ColTitle; a missing column throws and is wrapped below.
                    var value = dr[fieldMatchInfo.ColTitle];

                    // DBNull cells, such as ones a reader left unset, keep the join's existing
                    // value.
                    if (!(value is System.DBNull))
                    {
                        join.SetEventJoinFieldValue(fieldMatchInfo.MatchedField, value);
                    }
                }
                catch (Exception exx)
                {
                    // The wrapper adds the 1-based row number and the column title to the original
                    // message and keeps the original as the inner exception.
                    throw new SignInBaseException(string.Format(SR.GetResource("第[{0}]行中[{1}]数据读取失败，错误信息：{2}"), rowIndex + 1, fieldMatchInfo.ColTitle, exx.Message), exx);
                }
            }

            return InitializeJoin(join);
        }

        /// <summary>
        /// 处理通道和票种。
        /// </summary>
        /// <param name="join"></param>
        /// <param name="row"></param>
        private void TryProcessCateAndTicket(CLEventUserJoin join, DataRow row)
        {
            if (Config.IsMultipleTicketImport)
            {
                //读取通道名称

                HYJoinCate cate = null;
                // The channel column is found by the exact title "通道".
                var joinCateFieldConfig = Config.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "通道");
                if (joinCateFieldConfig != null)
                {
                    var cateName = row[joinCateFieldConfig.ColTitle];

                    if (!(cateName is System.DBNull))
                    {
                        var txtCateName = "" + cateName;

                        if (!string.IsNullOrEmpty(txtCateName))
                        {
                            // The name match is exact; an unknown or blank name falls back to the
                            // event's first channel below.
                            cate = Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == txtCateName);
                        }
                    }
                }

                // If the event has no channels, cate stays null and neither the channel nor the
                // ticket is set.
                cate = cate ?? Config.ObjectEvent.JoinCates.FirstOrDefault();

                if (cate != null)
                {
                    join.JoinCateId = cate.CateId;
                    join.JoinCateName = cate.Name;
                    var ticketFieldConfig = Config.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "票种");

                    if (ticketFieldConfig != null)
                    {
                        //读取票种标题

                        var ticketTitle = row[ticketFieldConfig.ColIndex];

                        // Unlike the channel cell, the ticket cell is read by ColIndex rather than
                        // by title. DataRow gives DBNull rather than null for unset cells, and ""
                        // + DBNull is an empty string, so such cells are skipped by the empty
                        // check.
                        if (ticketTitle != null)
                        {
                            var textTicketTitle = "" + ticketTitle;

                            if (!string.IsNullOrEmpty(textTicketTitle))
                            {
                                // Tickets are searched only within the chosen channel, so a ticket
                                // title that belongs to another channel leaves the ticket fields
                                // unset.
                                var ticket = cate.Tickets.FirstOrDefault(t => t.Title == textTicketTitle);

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

        /// <summary>
        /// 初始化实体。
        /// </summary>
        /// <param name="join">需要进行初始化操作的实体，不能为 null </param>
        /// <returns></returns>
        protected virtual CLEventUserJoin InitializeJoin(CLEventUserJoin join)
        {
            // A null join, or a missing Initializer, returns the join unchanged.
            if (join != null && this.Initializer != null)
            {
                return this.Initializer(join);
            }

            return join;
        }

        #endregion Methods
    }
}

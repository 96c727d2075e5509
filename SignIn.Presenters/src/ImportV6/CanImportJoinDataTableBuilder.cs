/*
 * Builds a DataTable for the import grid from an ImportJoinLog. Each source row is copied and
 * extended with six columns: participant id, uuid, channel id, ticket id, error text and original
 * row index. Rows that already have a participant in CanImportDataRows take its ids and an empty
 * error. Every other row gets id 0, a fresh uuid, channel and ticket ids worked out from the log's
 * settings, and the row's collected error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Entity.Import;

namespace SignIn.Presenters.ImportV6
{
    /// <summary>
    /// 可尝试倒入的参会人表格
    /// </summary>
    public class CanImportJoinDataTableBuilder
    {
        /// <summary>
        /// 参会人配置信息
        /// </summary>
        public ImportJoinLog Config { get; private set; }

        /// <exception cref="ArgumentNullException">ArgumentNullException</exception> 
        public CanImportJoinDataTableBuilder(ImportJoinLog config)
        {
            Config = config ?? throw new ArgumentNullException("config");
        }

        /// <summary>
        /// 构建可导入的参会人表格数据
        /// </summary>
        public DataTable BuildImportDataTable()
        {
            var table = new DataTable("所有数据");
            foreach (DataColumn column in Config.SourceData.Columns)
            {
                // Columns are added by name only, so they take DataTable's default string type
                // whatever the source column types were.
                table.Columns.Add(column.ColumnName);
            }

            table.Columns.Add("JoinId");
            table.Columns.Add("uuid");
            table.Columns.Add("JoinCateId");
            table.Columns.Add("TicketId");
            table.Columns.Add("ErrorMessage");
            table.Columns.Add("RowIndex");

            //可导入的数据表行
            var canImportDataRows = Config.CanImportDataRows ?? new Dictionary<DataRow, CLEventUserJoin>();
            foreach (DataRow dr in Config.SourceData.Rows)
            {
                var rowData = new List<object>();
                rowData.AddRange(dr.ItemArray);

                if (canImportDataRows.ContainsKey(dr) && canImportDataRows[dr] != null)
                {
                    var join = canImportDataRows[dr];

                    rowData.Add(join.JoinId);
                    rowData.Add(join.uuid);
                    rowData.Add(join.JoinCateId);
                    rowData.Add(join.TicketId);
                    rowData.Add("");
                }
                else
                {
                    // A new GUID is made on each build, so a row without a participant gets a
                    // different uuid every time the table is built.
                    rowData.Add(0);
                    rowData.Add(Guid.NewGuid().ToString());
                    rowData.Add(GetDataRowJoinCateId(dr));
                    rowData.Add(GetDataRowTicketId(dr));
                    rowData.Add(dr.GetDataRowAllErrors());
                }

                // IndexOf searches the row collection, giving the row's zero-based position in
                // SourceData.
                rowData.Add(Config.SourceData.Rows.IndexOf(dr));

                table.Rows.Add(rowData.ToArray());
            }

            return table;
        }

        private long? GetDataRowJoinCateId(DataRow dr)
        {
            // In Update mode the id comes only from an existing participant. BuildImportDataTable
            // calls this only for rows without one, so that path yields null there.
            if (Config.ImportMode == ImportMode.Update)
            {
                if (Config.CanImportDataRows != null && Config.CanImportDataRows.ContainsKey(dr) && Config.CanImportDataRows[dr] != null)
                {
                    return Config.CanImportDataRows[dr].JoinCateId;
                }
            }
            else { 

                if (Config.IsMultipleTicketImport)
                {
                    if(dr.Table.Columns.Contains("通道"))
                    {
                        // Concatenating with "" turns DBNull or null into an empty string. Unlike
                        // the readers, an unmatched name gives null here rather than the first
                        // channel.
                        string cateName = "" + dr["通道"];
                        var cate = Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == cateName);
                        if (cate != null)
                        {
                            return cate.CateId;
                        }
                    }
                }
                else if (Config.JoinCate != null)
                {
                    return Config.JoinCate.CateId;
                }
            }
            return null;
        }

        private long? GetDataRowTicketId(DataRow dr)
        {
            if (Config.ImportMode == ImportMode.Update)
            {
                if (Config.CanImportDataRows != null && Config.CanImportDataRows.ContainsKey(dr) && Config.CanImportDataRows[dr] != null)
                {
                    return Config.CanImportDataRows[dr].TicketId;
                }
            }
            else
            {
                // The ticket title is looked up only inside the channel resolved for the same row,
                // so a matching title under another channel is not found.
                if (Config.IsMultipleTicketImport)
                {
                    var cateId = GetDataRowJoinCateId(dr);
                    if (cateId != null && dr.Table.Columns.Contains("票种"))
                    {
                        var cate = Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.CateId == cateId.Value);
                        if (cate != null)
                        {
                            string title = "" + dr["票种"];
                            var ticket = cate.Tickets.FirstOrDefault(t => t.Title == title);
                            if (ticket != null)
                            {
                                return ticket.TicketId;
                            }
                        }
                    }
                }
                else if (Config.Ticket != null)
                {
                    return Config.Ticket.TicketId;
                }
            }

            return null;
        }        
    }
}

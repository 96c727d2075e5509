/*
 * Checks the rows of an imported DataTable once, when the object is built, for invalid e-mail
 * values and for rows that share the same name and mobile number. The caller can then page through
 * the bad e-mails, export the duplicate groups, choose rows to drop and get the remaining data.
 * The constructor stores the table and the column titles, which cannot change afterward, and calls
 * BuildErrorReport. That method fills the two private collections that every query reads.
 * Exclusions take effect in GetCheckedData only after ExcludeRepeatRows is called, and each call
 * replaces the earlier exclusion list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SignIn.Common;

namespace SignIn.Entity
{
    public class ImportCheckResult
    {
        /// <summary>
        /// Set as the RowError of the blank separator row that GetMobileRepeatDataTable appends
        /// after each duplicate group, so a reader of the exported table can find where one group
        /// ends.
        /// </summary>
        public const string RepeatRowGroupSplitFlag = "34CB9858-99B8-4C2D-8DA1-FA8297C7FE75";

        /// <summary>
        /// Rows chosen for removal by ExcludeRepeatRows. GetCheckedData drops these rows by
        /// reference, and also drops any source row that shares one of their non-empty RowError
        /// texts.
        /// </summary>
        private readonly List<DataRow> _excludeRows;
        /// <summary>
        /// Rows whose non-empty mail value fails Regexs.EmailRegex, kept in source order; an empty
        /// mail value is not an error.
        /// </summary>
        private readonly IList<DataRow> _mailErrorRows = new List<DataRow>();
        /// <summary>
        /// Groups rows by a key built from name and mobile; a group of one row is a unique entry,
        /// and only groups of two or more count as duplicates.
        /// </summary>
        private readonly IDictionary<string, List<DataRow>> _repeatMobileAndNameRows = new Dictionary<string, List<DataRow>>();

        /// <summary>
        /// Column titles default to empty, which turns the matching check off; a null table throws
        /// before anything is stored.
        /// </summary>
        public ImportCheckResult(DataTable dt, string mailColumnTitle = "", string mobileColumnTitle = "", string signInCodeColumnTitle ="", string nameColumnTitle ="")
        {
            if (dt == null)
            {
                throw new ArgumentNullException("dt");
            }
            SourceDataTable = dt;
            MailColumnTitle = mailColumnTitle;
            MobileColumnTitle = mobileColumnTitle;
            SignInCodeColumnTitle = signInCodeColumnTitle;
            NameColumnTitle = nameColumnTitle;
            _excludeRows = new List<DataRow>();
            // Runs last because it reads the table and the titles set above.
            BuildErrorReport();
        }

        public DataTable SourceDataTable { get; private set; }

        /// <summary>
        /// 邮箱列名
        /// </summary>
        public string MailColumnTitle { get; private set; }

        /// <summary>
        /// An empty title and a title that names no column both give false, so the mail check is
        /// skipped rather than throwing.
        /// </summary>
        public bool HasMailColumn
        {
            get
            {
                return !string.IsNullOrEmpty(MailColumnTitle) && SourceDataTable.Columns.Contains(MailColumnTitle);
            }
        }

        public bool HasMailError
        {
            get
            {
                return _mailErrorRows.Count > 0;
            }
        }

        public int MailErrorRowCount
        {
            get
            {
                return _mailErrorRows.Count;
            }
        }

        /// <summary>
        /// Returns -1 when the title names no column in the table.
        /// </summary>
        public int MailColumnIndex
        {
            get
            {
                return SourceDataTable.Columns.IndexOf(MailColumnTitle);
            }
        }

        /// <summary>
        /// pageIndex is 1-based: page 2 with pageSize 20 skips 20 error rows and copies rows 21 to
        /// 40 into a table with the source schema. LINQ Skip treats a negative count as zero, so
        /// page 0 returns the same rows as page 1.
        /// </summary>
        public DataTable GetMailErrorDataTableByPage(int pageIndex, int pageSize)
        {
            var dt = SourceDataTable.Clone();
            int skip = (pageIndex - 1) * pageSize;
            var take = pageSize;
            var datas = _mailErrorRows.Skip(skip).Take(take);
            foreach (DataRow data in datas)
            {
                dt.ImportRow(data);
            }
            return dt;
        }

        /// <summary>
        /// 手机号列名
        /// </summary>
        public string MobileColumnTitle { get; private set; }
        public int MobileColumnIndex
        {
            get{
                return SourceDataTable.Columns.IndexOf(MobileColumnTitle);
            }
        }
        public int NameColumnIndex
        {
            get
            {
                return SourceDataTable.Columns.IndexOf(NameColumnTitle);
            }
        }
        /// <summary>
        /// 姓名类名
        /// </summary>
        public string NameColumnTitle { get; private set; }
        public bool HasMobileColumn
        {
            get
            {
                return !string.IsNullOrEmpty(MobileColumnTitle) && SourceDataTable.Columns.Contains(MobileColumnTitle);
            }
        }
        public bool HasNameColumn
        {
            get
            {
                return !string.IsNullOrEmpty(NameColumnTitle) && SourceDataTable.Columns.Contains(NameColumnTitle);
            }
        }

        /// <summary>
        /// True when at least one name-and-mobile group holds more than one row.
        /// </summary>
        public bool HasRepeatData
        {
            get
            {
                return _repeatMobileAndNameRows.Values.Count(t => t.Count > 1) > 0;
            }
        }

        /// <summary>
        /// Copies every duplicate group into a table with the source schema and follows each group
        /// with an empty row whose RowError is RepeatRowGroupSplitFlag. For example, two groups of
        /// 2 and 3 rows give a result of 7 rows.
        /// </summary>
        public DataTable GetMobileRepeatDataTable()
        {
            var exportTable = this.SourceDataTable.Clone();

            foreach (var item in _repeatMobileAndNameRows)
            {
                if (item.Value.Count > 1)
                {
                    foreach (var dataRow in item.Value)
                    {
                        exportTable.ImportRow(dataRow);
                    }

                    var dr = exportTable.NewRow();
                    dr.RowError = RepeatRowGroupSplitFlag;
                    exportTable.Rows.Add(dr);
                }
            }

            return exportTable;
        }

        /// <summary>
        /// Replaces the current exclusions rather than adding to them; null or an empty list clears
        /// them, so GetCheckedData returns the source table.
        /// </summary>
        public void ExcludeRepeatRows(IList<DataRow> rows)
        {
            _excludeRows.Clear();
            if (rows != null && rows.Any())
            {
                _excludeRows.AddRange(rows);
            }
        }

        /// <summary>
        /// 签到条码列名
        /// </summary>
        public string SignInCodeColumnTitle { get; private set; }

        public bool HasSignInCodeColumn
        {
            get
            {
                return !string.IsNullOrEmpty(SignInCodeColumnTitle) && SourceDataTable.Columns.Contains(SignInCodeColumnTitle);
            }
        }

        /// <summary>
        /// The loop runs when any of the mail, mobile or sign-in-code columns exists, but only mail
        /// and mobile values are examined per row.
        /// </summary>
        private void BuildErrorReport()
        {
            _mailErrorRows.Clear();
            _repeatMobileAndNameRows.Clear();

            if (HasMailColumn || HasMobileColumn || HasSignInCodeColumn)
            {
                for (int i = 0; i < SourceDataTable.Rows.Count; i++)
                {
                    // 检查邮箱有效性
                    if (HasMailColumn)
                    {
                        // A DBNull cell converts to an empty string, so blank mail cells are
                        // skipped rather than reported.
                        string mail = SourceDataTable.Rows[i][MailColumnTitle] == null ? "" : SourceDataTable.Rows[i][MailColumnTitle].ToString();
                        if (!string.IsNullOrEmpty(mail) && !Regexs.EmailRegex.IsMatch(mail))
                        {
                            _mailErrorRows.Add(SourceDataTable.Rows[i]);
                        }
                    }
                    // 统计重复手机号
                    if (HasMobileColumn)
                    {
                        string mobile = SourceDataTable.Rows[i][MobileColumnTitle] == null ? "" : SourceDataTable.Rows[i][MobileColumnTitle].ToString();
                        // Without a name column every name is empty, so grouping falls back to
                        // mobile alone.
                        string name = HasNameColumn ? (SourceDataTable.Rows[i][NameColumnTitle] == null ? "" : SourceDataTable.Rows[i][NameColumnTitle].ToString()) : "";
                        // Rows with both values empty are left out of grouping, so blank rows
                        // never form a duplicate group.
                        if (!string.IsNullOrEmpty(mobile) || !string.IsNullOrEmpty(name))
                        {
                            // For name Li and mobile 138 the key is __$$Li__138$$__; two rows
                            // share a group only when both parts match as text.
                            string index = string.Format("__$${0}__{1}$$__", name, mobile);
                            if (!_repeatMobileAndNameRows.ContainsKey(index))
                            {
                                _repeatMobileAndNameRows.Add(index, new List<DataRow>());
                            }

                            _repeatMobileAndNameRows[index].Add(SourceDataTable.Rows[i]);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Rows are matched by non-empty RowError text or by reference: every source row whose
        /// RowError equals the non-empty RowError of any excluded row, or that is itself excluded,
        /// is dropped. With nothing excluded the source table itself is returned.
        /// </summary>
        public DataTable GetCheckedData()
        {
            // Empty RowError texts are filtered out; otherwise an excluded row with no error would
            // remove every source row whose RowError is also empty.
            var flags = _excludeRows.Select(t => t.RowError).Where(f => !string.IsNullOrEmpty(f)).ToList();
            if (_excludeRows.Any())
            {
                var dt = SourceDataTable.Clone();
                foreach (DataRow dataRow in SourceDataTable.Rows)
                {
                    // ImportRow copies the row into the new table, leaving the source table and
                    // its rows unchanged.
                    if (!flags.Contains(dataRow.RowError) && !_excludeRows.Contains(dataRow))
                    {
                        dt.ImportRow(dataRow);
                    }
                }
                return dt;
            }

            return SourceDataTable;
        }
    }
}

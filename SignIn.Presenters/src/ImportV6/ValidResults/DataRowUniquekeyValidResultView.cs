/*
 * Holds the results of key and uniqueness checks made during import. Each PrimarykeyValidResult
 * and UniquekeyValidResult owns an ImportDataRelation. That relation collects the source rows
 * sharing a value and the existing joins that match it. DataRowUniquekeyValidResultView ties one
 * source row to a result per field relation. It merges the rows and joins of all those results and
 * removes duplicates.
 */
using SignIn.Entity;
using SignIn.Entity.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SignIn.Presenters.ImportV6.ValidResults
{
    /// <summary>
    /// 表示 CSV 唯一约束验证结果。
    /// </summary>
    public class DataRowUniquekeyValidResultView
    {
        public DataRowUniquekeyValidResultView(DataRow dr)
        {
            this.DataRow = dr;
            // The dictionary starts empty and callers fill it through the property, since the
            // setter is private.
            this.FieldUniquekeyValidResults = new Dictionary<ImportFileTitle2JoinFieldRelation, UniquekeyValidResult>();
        }

        public DataRow DataRow { get; private set; }

        public Dictionary<ImportFileTitle2JoinFieldRelation, UniquekeyValidResult> FieldUniquekeyValidResults { get; private set; }

        /// <summary>
        /// Rows are deduplicated by their index in their own DataTable, keeping the first one seen,
        /// so a row listed under several fields is returned once. With excludeErrorData true, the
        /// default, rows whose HasErrors is set are left out.
        /// </summary>
        public List<DataRow> GetSourceDataRows(Boolean excludeErrorData = true)
        {
            List<DataRow> rows = new List<DataRow>();

            if (this.FieldUniquekeyValidResults != null)
            {
                Dictionary<int, DataRow> tempDic = new Dictionary<int, DataRow>();

                foreach (var key in this.FieldUniquekeyValidResults)
                {
                    if (key.Value != null
                        && key.Value.Relation != null
                        && key.Value.Relation.SourceRows != null
                        && key.Value.Relation.SourceRows.Any())
                    {
                        foreach (DataRow dr in key.Value.Relation.SourceRows)
                        {
                            // IndexOf scans the table, so this step grows with the table's row
                            // count for each collected row.
                            var rowIndex = dr.Table.Rows.IndexOf(dr);
                            if (!tempDic.ContainsKey(rowIndex))
                            {
                                tempDic.Add(rowIndex, dr);
                            }
                        }
                    }
                }

                if (excludeErrorData)
                {
                    rows.AddRange(tempDic.Values.Where(t => !t.HasErrors));
                }
                else
                {
                    rows.AddRange(tempDic.Values);
                }
            }

            return rows;
        }

        /// <summary>
        /// Joins found through any field are merged and deduplicated by uuid, keeping the first
        /// instance seen.
        /// </summary>
        public List<CLEventUserJoin> GetMatchedJoins()
        {
            List<CLEventUserJoin> models = new List<CLEventUserJoin>();

            if (this.FieldUniquekeyValidResults != null)
            {
                Dictionary<string, CLEventUserJoin> tempDic = new Dictionary<string, CLEventUserJoin>();

                foreach (var key in this.FieldUniquekeyValidResults)
                {
                    if (key.Value != null
                        && key.Value.Relation != null
                        && key.Value.Relation.MatchedJoins != null
                        && key.Value.Relation.MatchedJoins.Any())
                    {
                        foreach (CLEventUserJoin m in key.Value.Relation.MatchedJoins)
                        {
                            if (!tempDic.ContainsKey(m.uuid))
                            {
                                tempDic.Add(m.uuid, m);
                            }
                        }
                    }
                }

                models.AddRange(tempDic.Values);
            }

            return models;
        }
    }

    /// <summary>
    /// 表示数据导入结果。
    /// </summary>
    public class ImportDataRelation{
        /// <summary>
        /// Both lists start empty and are set only here, so callers add to them in place and need
        /// no null checks.
        /// </summary>
        public ImportDataRelation() 
        { 
            this.SourceRows = new List<System.Data.DataRow>();
            this.MatchedJoins = new List<SignIn.Entity.CLEventUserJoin>();
        }

        public List<System.Data.DataRow> SourceRows { get; private set; }

        public List<SignIn.Entity.CLEventUserJoin> MatchedJoins { get; private set; }
    }

    /// <summary>
    /// 表示主键验证结果。
    /// </summary>
    public class PrimarykeyValidResult
    {
        public PrimarykeyValidResult()
        {
            // Each result gets a fresh Guid, so two results with the same PrimaryKeyValue still
            // differ by Id.
            this.Id = Guid.NewGuid();
            this.Relation = new ImportDataRelation();
        }

        public Guid Id { get; private set; }

        public String PrimaryKeyValue
        {
            get;
            set;
        }

        public ImportDataRelation Relation { get; private set; }
    }

    /// <summary>
    /// 表示实体字段唯一性验证结果。
    /// </summary>
    public class UniquekeyValidResult
    {
        /// <summary>
        /// m is the field relation being checked and value is the text compared for uniqueness.
        /// Each result starts with its own empty relation.
        /// </summary>
        public UniquekeyValidResult(SignIn.Entity.Import.ImportFileTitle2JoinFieldRelation m, string value)
        {
            this.UniqueMatchInfo = m;
            this.UniqueValue = value;
            this.Relation = new ImportDataRelation();
        }

        public SignIn.Entity.Import.ImportFileTitle2JoinFieldRelation UniqueMatchInfo { get; private set; }
        
        public ImportDataRelation Relation { get; private set; }

        public String UniqueValue { get; private set; }
    }
}

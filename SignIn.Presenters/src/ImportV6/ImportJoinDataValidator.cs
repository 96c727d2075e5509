/*
 * Checks each row of an import source table against the event's existing registrations and sorts
 * the rows into importable and failed sets, which are written back into Config. StartProcess first
 * runs ValidateData, which walks the rows in order: field-format checks, a primary-key lookup,
 * unique-key lookups and system-field lookups. These record errors on the DataRows and fill four
 * private dictionaries that are shared across rows. SeparateData then turns those dictionaries
 * into a row-to-registration map, adding more row errors as it goes, and collects every row that
 * has errors. In Update mode, option fields are checked afterwards against the category of each
 * matched registration, and the rows are separated again if that adds errors.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.ImportV6.DataValidators;
using SignIn.Presenters.ImportV6.ValidResults;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Resource = SignIn.Framework.Resource;

namespace SignIn.Presenters.ImportV6
{
    /// <summary>
    /// One instance works on the Config it was built with. ValidateData resets the cached state and
    /// StartProcess resets the cancel flag, so StartProcess can be run again on the same instance.
    /// </summary>
    public class ImportJoinDataValidator
    {
        /// <summary>
        /// Built from the same Config. SeparateData uses it to fill Config.ImportData after the
        /// importable and failed rows have been set.
        /// </summary>
        private readonly CanImportJoinDataTableBuilder _tableBuilder;
        /// <summary>
        /// Resolved once in the constructor. Both the primary-key lookup and the unique-field
        /// lookup query existing registrations through its GetPagerByFilter.
        /// </summary>
        protected IEventJoinModel EventJoinInterface { get; private set; }
        /// <summary>
        /// Serves as input (SourceData, FieldRelations, ImportMode, ObjectEvent and flags) and as
        /// output, receiving CanImportDataRows, FailedDataRows, ImportData and the row counts.
        /// </summary>
        public ImportJoinLog Config { get; private set; }

        /// <summary>
        /// 是否报告进度，默认为 false
        /// </summary>
        public bool HandleProgressReport
        {
            get;
            set;
        }

        /// <summary>
        /// 构造检查类
        /// </summary>
        /// <param name="config">配置文件</param>
        public ImportJoinDataValidator(ImportJoinLog config)
        {
            // A missing config or a missing source table stops construction, because every later
            // step reads Config.SourceData through the Table property.
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            if (config.SourceData == null)
            {
                throw new ArgumentException(Resource.SR.GetResource("无效的源数据"));
            }
            this.Config = config;
            // The registration service is looked up here rather than passed in, so it must already
            // be registered with BusinessInterfaceVisitor when this object is created.
            this.EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _tableBuilder = new CanImportJoinDataTableBuilder(Config);
        }

        /// <summary>
        /// 在验证数据前，请先使用 Config.ImportMode 指定需要验证的模式
        /// </summary>
        public void StartProcess()
        {
            // Clears any earlier StopProcess, so a new run starts uncancelled.
            _cancelled = false;
            ValidateData();
            SeparateData();
            // VerifyDataRow skips option fields in Update mode, because their valid options depend
            // on the category of the registration being updated. That registration is known only
            // after SeparateData has paired each row with a match, so this pass runs here and only
            // when there are paired rows.
            if (Config.ImportMode == ImportMode.Update && Table != null && Table.Rows.Count > 0 && Config.CanImportDataRows.Count > 0)//如果是更新状态，需要对具备参数对应的数据合理性进行验证
            {
                // Keeps imported relations that are flagged for validation and whose matched field
                // is an option (select) field.
                var needValidMatchInfos = Config.FieldRelations.Where(t =>
                {
                    if (t.IsImport)
                    {
                        if (t.IsNeedValidData.HasValue)
                        {
                            if (t.IsNeedValidData.Value && t.MatchedField != null)
                            {
                                return t.MatchedField.IsSelectField();
                            }
                        }
                    }
                    return false;
                }).ToList();
                bool containsSelectField = needValidMatchInfos.Any();
                if (containsSelectField)
                {
                    bool isChanged = false;
                    foreach (var relation in needValidMatchInfos)
                    {
                        // Only rows paired with an existing registration are checked; a row whose
                        // paired value is null has no registration category to check against.
                        foreach (var item in Config.CanImportDataRows.Where(t => t.Value != null))
                        {
                            var dataRow = item.Key;
                            // An empty cell is not an option error here. Each check is made per
                            // relation and per row, so one row can collect several column errors.
                            var value = this.GetFieldValue(dataRow, relation);
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                continue;
                            }
                            var join = item.Value;
                            // The category comes from the matched registration's JoinCateId, not
                            // from the row, because the update keeps the registration's existing
                            // category.
                            var selectCate = Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.CateId == join.JoinCateId);
                            if (selectCate != null)
                            {
                                var selectField = selectCate.JoinFields.FirstOrDefault(t => t.FieldName == relation.MatchedField.FieldName);
                                if (selectField != null)
                                {
                                    // The validator gets a new field object built from the
                                    // category's field, with DisplayName set to the column title.
                                    // The DisplayName change therefore touches only the new
                                    // object, not the category's field list.
                                    selectField = new CLEventUserJoinField(selectField)
                                    {
                                        DisplayName = relation.ColTitle
                                    };
                                    var vaidator = DataValidatorFactory.GetDataValidator(selectField);
                                    // A field with no validator is reported as an error just like
                                    // a failed value, so a row is never accepted without a check.
                                    if (vaidator == null || vaidator.Validate(value) == false)
                                    {
                                        dataRow.SetColumnError(relation.ColTitle, vaidator == null ? string.Format(Resource.SR.GetResource("字段 [{0}] 对应的检测器不存在"), relation.ColTitle) : vaidator.Description);
                                        isChanged = true;
                                    }
                                }
                                else
                                {
                                    // The column maps to a field that the registration's category
                                    // does not have, so the value cannot be stored for that
                                    // registration.
                                    dataRow.SetColumnError(relation.ColTitle, string.Format(Resource.SR.GetResource("通道 [{0}] 下不存在带选项字段[{1}]"), selectCate.Name, relation.ColTitle));
                                    isChanged = true;
                                }
                            }
                        }
                    }
                    // isChanged is set when a row gets a column error in this loop, so the rows
                    // are separated again here.
                    if (isChanged)
                    {
                        this.SeparateData();
                    }
                }
            }
        }

        /// <summary>
        /// 停止检测
        /// </summary>
        public void StopProcess()
        {
            // The flag is read only between rows in ValidateData's loop. StartProcess still goes
            // on to SeparateData after a cancelled validation.
            _cancelled = true;
        }

        private bool _cancelled = false;

        /// <summary>
        /// Progress is forwarded only when reporting is switched on and a global reporter exists.
        /// Every call in this class passes 0 as the progress value, so only the status text
        /// changes.
        /// </summary>
        private void ShowProgress(int progress, string status)
        {
            if (HandleProgressReport && ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter.Invoke(progress, status, true);
            }
        }

        /// <summary>
        /// 检测数据合理性
        /// </summary>
        private void ValidateData()
        {
            ShowProgress(0, Resource.SR.GetResource("正在检测数据..."));
            // Results from an earlier run are reset here.
            _existJoins.Clear();
            // All four dictionaries hold per-run results. If they were not cleared, rows from an
            // earlier run would stay grouped with the current ones and produce false duplicates.
            _dataRowUkValidResults.Clear();
            _primaryKeyValidResults.Clear();
            _uniqueKeyValidTempResults.Clear();
            if (Table != null && Table.Rows.Count > 0)
            {
                for (int i = 0; i < Table.Rows.Count; i++)
                {
                    Table.Rows[i].ClearErrors();
                    // Cancellation is checked once per row, so the row being checked always
                    // finishes before the loop stops.
                    if (_cancelled)
                    {
                        break;
                    }
                    DataRow dr = Table.Rows[i];
                    dr.ClearErrors();
                    // The checks run in this order because the primary-key step stores the
                    // registrations it finds in _existJoins, and the unique and system field steps
                    // search that cache before querying.
                    ShowProgress(0, string.Format(Resource.SR.GetResource("正在检测{0}条数据..."), i + 1));
                    //检测每行数据合理性
                    this.VerifyDataRow(dr);
                    //检测并更新用主键参数匹配到的数据
                    //如果匹配不到则返回
                    this.ValidateJoinPrimaryKeys(dr);
                    //检测其它唯一性参数对应的数据是否可注册
                    this.ValidateJoinUniqueKeys(dr);
                    //检测系统参数
                    //如果设置了系统验证参数，还要查看指定参数的重复性
                    this.ValidSystemFields(dr);
                }
                // After a cancel, every row's errors are wiped so a partial run leaves no error
                // marks. The dictionaries still hold results for the rows that were checked.
                if (_cancelled)
                {
                    for (int i = 0; i < Table.Rows.Count; i++)
                    {
                        Table.Rows[i].ClearErrors();
                    }
                }
            }
        }

        /// <summary>
        /// 判断主键对应的网站数据是否存在
        /// </summary>
        /// <param name="dr"></param>
        private void ValidateJoinPrimaryKeys(DataRow dr)
        {
            // With no imported primary-key column, no primary-key results are recorded. Both
            // selection paths in GetCanDoImportDataRows build their results from primary-key
            // results, so no row becomes importable.
            var pkMatchInfos = this.Config.FieldRelations.Where(t => t.IsImport && t.MatchedField != null && t.IsPrimarKey).ToList();
            if (pkMatchInfos.Any())
            {
                // Rows whose key cells give the same composite string share one result entry. This
                // is how duplicates inside the sheet are found.
                string pkVal = this.GetJoinPrimaryKeyValue(dr, pkMatchInfos);
                // Only the first row with a given key triggers a lookup; later rows with that key
                // are just added to the existing entry's source rows.
                if (!_primaryKeyValidResults.ContainsKey(pkVal))
                {
                    // The filter is limited to the current event. Each key field is then added as
                    // an And sub-condition.
                    FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", this.Config.ObjectEvent.EventId, FilterCompareType.Equal, FilterLogicType.And);
                    foreach (var item in pkMatchInfos)
                    {
                        // This value is not trimmed, unlike the composite key built from the same
                        // cells. Codes are still uppercased by GetFieldValue.
                        var val = this.GetFieldValue(dr, item);
                        // Each key field is added as an And sub-condition, so only a registration
                        // matching every primary-key column is returned.
                        var subFilter = FilterCondition.CreateFilterCondition(item.MatchedField.FieldName, val, FilterCompareType.Equal, FilterLogicType.And);
                        filter.SubFilterConditions.Add(subFilter);
                    }
                    PrimarykeyValidResult table2EventJoinRelation = new PrimarykeyValidResult()
                    {
                        PrimaryKeyValue = pkVal
                    };
                    table2EventJoinRelation.Relation.SourceRows.Add(dr);
                    // The entry is stored before the query, so later rows with the same key find
                    // it and join its source rows.
                    this._primaryKeyValidResults.Add(pkVal, table2EventJoinRelation);
                    var pagerData = this.EventJoinInterface.GetPagerByFilter(filter, 1, 2);
                    // A null page or null data is treated as no match, so the row counts as new.
                    IList<CLEventUserJoin> joins = pagerData == null || pagerData.Data == null ? new List<CLEventUserJoin>() : pagerData.Data;
                    table2EventJoinRelation.Relation.MatchedJoins.AddRange(joins);
                    if (joins.Any())//如果以拥有一样的主键
                    {
                        foreach (var item in joins)
                        {
                            // Registrations are cached by uuid. A registration found by several
                            // rows is stored once, and the unique-field checks reuse it.
                            if (!_existJoins.ContainsKey(item.uuid))
                            {
                                _existJoins.Add(item.uuid, item);
                            }
                        }
                    }
                    else //如果没有一样的主键
                    {
                        // Only Update mode needs an existing record. In other modes a key with no
                        // match means the row is a new registration and gets no error here.
                        if (this.Config.ImportMode == ImportMode.Update)//如果是更新模式
                        {
                            //带主键则不能导入
                            this.AppendRowError(dr, Resource.SR.GetResource("没有找到可更新的对象"));
                            return;
                        }
                    }
                }
                else
                {
                    // A repeated key only adds the row; GetCanImportPrimaryKeyValidResults later
                    // decides which of the grouped rows, if any, may be imported.
                    _primaryKeyValidResults[pkVal].Relation.SourceRows.Add(dr);
                }
            }
        }

        /// <summary>
        /// 获取在用户数据中的主键值,主键只允许使用字符，数字或时间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="pkMatchInfos"></param>
        /// <returns></returns>
        private string GetJoinPrimaryKeyValue(DataRow dr, List<ImportFileTitle2JoinFieldRelation> pkMatchInfos)
        {
            // Each key value is trimmed and followed by a line break. For example, cells "ab " and
            // "12" give "ab", line break, "12", line break. Empty cells still add a line break, so
            // rows whose key cells are all blank share one key and are grouped together.
            var sb = new StringBuilder();
            if (pkMatchInfos != null && pkMatchInfos.Any())
            {
                foreach (var matchInfo in pkMatchInfos)
                {
                    string val = this.GetFieldValue(dr, matchInfo);
                    sb.AppendLine(val.Trim());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string for a null row or relation. Callers pass relations whose
        /// MatchedField is set, because the field name is read below.
        /// </summary>
        private string GetFieldValue(DataRow dr, ImportFileTitle2JoinFieldRelation matchInfo)
        {
            if (dr == null || matchInfo == null)
            {
                return "";
            }
            // Formatting with "{0}" turns DBNull and null cells into an empty string, so callers
            // never get null back.
            string val = string.Format("{0}", dr[matchInfo.ColTitle]);
            // Sign-in codes and tracking codes are uppercased, so "ab12" and "AB12" compare as the
            // same code in key building and duplicate checks.
            if (matchInfo.MatchedField.FieldName == "SignInCode" || matchInfo.MatchedField.FieldName == "TrackingCode")
            {
                val = val.ToUpper();
            }
            return val;
        }

        /// <summary>
        /// 主键验证结果
        /// </summary>
        private readonly IDictionary<string, PrimarykeyValidResult> _primaryKeyValidResults = new Dictionary<string, PrimarykeyValidResult>();

        /// <summary>
        /// 同时记录表格的唯一性验证[中转，用于计重]
        /// </summary>
        private readonly IDictionary<ImportFileTitle2JoinFieldRelation, IDictionary<string, UniquekeyValidResult>> _uniqueKeyValidTempResults = new Dictionary<ImportFileTitle2JoinFieldRelation, IDictionary<string, UniquekeyValidResult>>();

        /// <summary>
        /// 每行数据在唯一性验证中的反馈集合
        /// </summary>
        private readonly IDictionary<DataRow, DataRowUniquekeyValidResultView> _dataRowUkValidResults = new Dictionary<DataRow, DataRowUniquekeyValidResultView>();

        /// <summary>
        /// 已加载的系统数据
        /// </summary>
        private readonly IDictionary<string, CLEventUserJoin> _existJoins = new Dictionary<string, CLEventUserJoin>();

        /// <summary>
        /// 验证数据的合理性
        /// </summary>
        /// <param name="dr"></param>
        private void VerifyDataRow(DataRow dr)
        {
            // Keeps imported relations that are explicitly flagged for validation and have a
            // matched field. A null flag means no check.
            var needVaildMatchInfos = this.Config.FieldRelations.Where(t =>
            {
                if (t.IsImport)
                {
                    if (t.IsNeedValidData.HasValue)
                    {
                        return t.IsNeedValidData.Value && t.MatchedField != null;
                    }
                }
                return false;
            }).ToList();
            foreach (var matchInfo in needVaildMatchInfos)
            {
                string value = GetFieldValue(dr, matchInfo);
                // Blank cells are skipped, so this step reports only malformed values, not missing
                // ones.
                if (string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }
                var field = matchInfo.MatchedField;
                if (field.IsSelectField())
                {
                    //更新则不需要检测选中字段是否有效了
                    if (this.Config.ImportMode == ImportMode.Update)
                    {
                        // In Update mode option fields are left to the pass at the end of
                        // StartProcess, which knows the matched registration's category.
                        continue;
                    }
                    //单票多码则需要检测选中字段是否有效
                    if (this.Config.IsMultipleTicketImport == true)
                    {
                        // In multi-ticket imports the row's own 通道 column names the category. That
                        // category's version of the field, with its own options, replaces the
                        // generally matched field.
                        var cateName = string.Format("{0}", dr["通道"]);
                        if (string.IsNullOrWhiteSpace(cateName) == false)//检测通道和票种
                        {
                            // If the category name matches no category, or the category lacks this
                            // field, the generally matched field is used unchanged for the check.
                            var cate = this.Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == cateName);
                            if (cate != null)
                            {
                                if (cate.JoinFields.Any(x => x.FieldName == field.FieldName))
                                {
                                    field = cate.JoinFields.FirstOrDefault(t => t.FieldName == field.FieldName);
                                    if (field == null)
                                    {
                                        dr.SetColumnError(matchInfo.ColTitle, string.Format(Resource.SR.GetResource("通道 [{0}] 下不存在带选项字段[{1}]"), cate.Name, matchInfo.ColTitle));
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
                if (field != null)
                {
                    // The validator is chosen by the field. A missing validator is reported on the
                    // column instead of letting the value pass.
                    var validator = DataValidatorFactory.GetDataValidator(field);
                    if (validator == null || validator.Validate(value) == false)
                    {
                        dr.SetColumnError(matchInfo.ColTitle, validator == null ? string.Format(Resource.SR.GetResource("字段 [{0}] 对应的检测器不存在"), matchInfo.ColTitle) : validator.Description);
                    }
                }
            }
        }

        /// <summary>
        /// 判断参数数据的合理性
        /// </summary>
        /// <param name="dr"></param>
        private void ValidateJoinUniqueKeys(DataRow dr)
        {
            // Every unique-key relation is checked with empty values allowed and without extra
            // uppercasing. GetFieldValue still uppercases code fields.
            var ukMatchInfos = this.Config.FieldRelations.Where(t => t.IsImport && t.MatchedField != null && t.IsUniqueKey).ToList();
            if (ukMatchInfos.Any())
            {
                foreach (var item in ukMatchInfos)
                {
                    this.ValidateJoinUniqueField(dr, item, true, false);
                }
            }
        }

        /// <summary>
        /// Records the row under the shared result for its value and finds matching registrations.
        /// allowEmpty false turns an empty value into a column error, and compareWithUpper
        /// uppercases the value before grouping.
        /// </summary>
        private void ValidateJoinUniqueField(DataRow dr, ImportFileTitle2JoinFieldRelation matchInfo, bool allowEmpty = true, bool compareWithUpper = false)
        {
            // The row's view is created on its first unique-field check and reused for that row's
            // later fields.
            if (!_dataRowUkValidResults.ContainsKey(dr))
            {
                _dataRowUkValidResults.Add(dr, new DataRowUniquekeyValidResultView(dr));
            }
            var dataRowUkValidResult = _dataRowUkValidResults[dr];
            string value = GetFieldValue(dr, matchInfo);
            IDictionary<string, UniquekeyValidResult> uniqueKeyValues;
            if (!_uniqueKeyValidTempResults.ContainsKey(matchInfo))
            {
                uniqueKeyValues = new Dictionary<string, UniquekeyValidResult>();
                _uniqueKeyValidTempResults.Add(matchInfo, uniqueKeyValues);
            }
            else
            {
                uniqueKeyValues = _uniqueKeyValidTempResults[matchInfo];
            }
            UniquekeyValidResult table2EventJoinRelation;
            // A required but empty value is added to any earlier error on the same column, and the
            // method returns before the row joins any group.
            if (string.IsNullOrEmpty(value) && !allowEmpty)
            {
                //移除之前的设置的错误信息
                var oldErr = dr.GetColumnError(matchInfo.ColTitle);
                dr.SetColumnError(matchInfo.ColTitle, string.Format(Resource.SR.GetResource("{0};表格列{1}对应的字段【{2}】不允许为空"), oldErr, matchInfo.ColTitle, matchInfo.MatchedField.DisplayName));
                return;
            }
            // Trailing and leading spaces are removed, so "AB1 " and "AB1" land in the same group.
            value = string.Format("{0}", value).Trim();//用户反馈最后面空格问题，这里将其过滤掉
            if (compareWithUpper)//这里是为了签到码和来码
            {
                value = value.ToUpper();
            }
            // Rows with equal values share one result object. This shared object is how duplicates
            // inside the sheet become visible later.
            if (!uniqueKeyValues.ContainsKey(value))
            {
                table2EventJoinRelation = new UniquekeyValidResult(matchInfo, value);
                uniqueKeyValues.Add(value, table2EventJoinRelation);
            }
            else
            {
                table2EventJoinRelation = uniqueKeyValues[value];
            }

            //除非两个都为空，否则两个都不能没有主键和唯一性参数匹配
            if (!string.IsNullOrEmpty(value))
            {
                //判断后台数据是否有重复
                var joins = this._existJoins.Values.Where(t => (t.GetEventJoinFieldValue(matchInfo.MatchedField.FieldName) + "") == value).ToList();
                if (joins.Any())
                {
                    table2EventJoinRelation.Relation.MatchedJoins.AddRange(joins);
                }
                else
                {
                    var filter = FilterCondition.CreateFilterCondition("EventId", this.Config.ObjectEvent.EventId, FilterCompareType.Equal, FilterLogicType.And);
                    filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition(matchInfo.MatchedField.FieldName, value, FilterCompareType.Equal, FilterLogicType.And));
                    var pagerData = this.EventJoinInterface.GetPagerByFilter(filter, 1, 2);
                    if (pagerData != null && pagerData.Data != null && pagerData.Data.Any())//能找到匹配数据
                    {
                        foreach (var item in pagerData.Data)
                        {
                            if (!_existJoins.ContainsKey(item.uuid))
                            {
                                _existJoins.Add(item.uuid, item);
                            }
                            // Registrations already in this result are not added again, so the
                            // same uuid is counted once.
                            if (table2EventJoinRelation.Relation.MatchedJoins.All(t => t.uuid != item.uuid))
                            {
                                table2EventJoinRelation.Relation.MatchedJoins.Add(item);
                            }
                        }
                    }
                }
                if (!dataRowUkValidResult.FieldUniquekeyValidResults.ContainsKey(matchInfo))
                {
                    dataRowUkValidResult.FieldUniquekeyValidResults.Add(matchInfo, table2EventJoinRelation);
                }
            }
            // Rows are compared by their table position, so each row is added to a group at most
            // once, even when the same value is checked twice.
            if (table2EventJoinRelation.Relation.SourceRows.All(t => Table.Rows.IndexOf(t) != Table.Rows.IndexOf(dr)))
            {
                table2EventJoinRelation.Relation.SourceRows.Add(dr);
            }
        }

        /// <summary>
        /// SignInCode is checked whenever it is imported as an ordinary field, and it must not be
        /// empty. IdCardNo and TrackingCode are checked only when unique system-field validation is
        /// enabled, and they may be empty.
        /// </summary>
        private void ValidSystemFields(DataRow dr)
        {
            this.ValidJoinSignInCode(dr);
            this.ValidJoinSystemField(dr, "IdCardNo");
            this.ValidJoinSystemField(dr, "TrackingCode");
        }

        /// <summary>
        /// Fields marked as primary or unique key are skipped, since the primary-key or unique-key
        /// step already covers them.
        /// </summary>
        private bool IsNeedValidJoinSystemField(string fieldName)
        {
            return this.Config.FieldRelations.Any(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == fieldName && t.IsPrimarKey == false && t.IsUniqueKey == false);
        }

        private void ValidJoinSignInCode(DataRow dr)
        {
            const string fieldName = "SignInCode";
            if (IsNeedValidJoinSystemField(fieldName))
            {
                var matchInfo = this.Config.FieldRelations.FirstOrDefault(t => t.MatchedField != null && t.IsImport && t.MatchedField.FieldName == fieldName);
                if (matchInfo != null && matchInfo.MatchedField != null)
                {
                    // Passing false and true means a missing sign-in code becomes a column error,
                    // and codes are compared in upper case.
                    this.ValidateJoinUniqueField(dr, matchInfo, false, true);
                }
            }
        }

        private void ValidJoinSystemField(DataRow dr, string fieldName)
        {
            if (this.Config.EnableUniqueSystemFieldsVaildate && IsNeedValidJoinSystemField(fieldName))
            {
                var matchInfo = this.Config.FieldRelations.FirstOrDefault(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == fieldName);
                if (matchInfo != null)
                {
                    // Empty IdCardNo or TrackingCode values are allowed and do not link rows.
                    this.ValidateJoinUniqueField(dr, matchInfo, true, false);
                }
            }
        }

        /// <summary>
        /// 整理好CanImportData、FailedDataRows、ImportData三个属性的值
        /// </summary>
        private void SeparateData()
        {
            // CanImportDataRows is computed first because building it appends row errors.
            // FailedDataRows, which reads HasErrors, must come after it so it includes those rows.
            // ImportData and the counts are set last.
            ShowProgress(0, Resource.SR.GetResource("正在整理数据..."));
            this.Config.CanImportDataRows = GetCanDoImportDataRows();
            this.Config.FailedDataRows = GetImportFailedDataRows();
            this.Config.ImportData = _tableBuilder.BuildImportDataTable();
            this.Config.AllRowCount = Config.SourceData.Rows.Count;
            this.Config.CanImportRowCount = Config.CanImportDataRows.Count;
        }

        #region 确定能导入的数据行到底有哪些

        /// <summary>
        /// 获取能执行导入[或更新]操作的数据行
        /// </summary>
        /// <returns></returns>
        private Dictionary<DataRow, CLEventUserJoin> GetCanDoImportDataRows()
        {
            // This dictionary has entries as soon as any unique or system field was checked for
            // any row. The stricter path is then used, and it requires every importable row to
            // pass the unique-value checks too.
            if (_uniqueKeyValidTempResults.Any())//执行存在唯一性参数的匹配操作
            {
                return GetCanImportJoinsByValidPrimaryKeyAndUniqueKeys();
            }
            else//只执行主键的匹配操作
            {
                return GetCanImportJoinsByOnlyValidPrimaryKey();
            }
        }

        /// <summary>
        /// Each accepted key group gives its first error-free row, paired with its first matched
        /// registration. If there is no match the value is null, meaning a new registration.
        /// </summary>
        private Dictionary<DataRow, CLEventUserJoin> GetCanImportJoinsByOnlyValidPrimaryKey()
        {
            Dictionary<DataRow, CLEventUserJoin> dic = new Dictionary<DataRow, CLEventUserJoin>();
            var pkValidResults = GetCanImportPrimaryKeyValidResults();
            foreach (var item in pkValidResults)
            {
                var dr = item.Relation.SourceRows.FirstOrDefault(t => t.HasErrors == false);
                if (dr != null)
                {
                    dic[dr] = item.Relation.MatchedJoins.FirstOrDefault();
                }
            }
            return dic;
        }

        /// <summary>
        /// A key group's row is kept only if it also has an accepted unique-value view and none of
        /// its unique values point to a different registration.
        /// </summary>
        private Dictionary<DataRow, CLEventUserJoin> GetCanImportJoinsByValidPrimaryKeyAndUniqueKeys()
        {
            Dictionary<DataRow, CLEventUserJoin> dic = new Dictionary<DataRow, CLEventUserJoin>();
            var pkValidResults = GetCanImportPrimaryKeyValidResults();
            var ukValidResults = GetCanImportUniqueKeysValidResults();

            foreach (var item in pkValidResults)
            {
                //主键合理的只能有一行数据
                var row = item.Relation.SourceRows.FirstOrDefault(t => t.HasErrors == false);
                // A row with no view in the accepted list fails. The row view is missing or was
                // left out for duplicates.
                var ukResult = ukValidResults.FirstOrDefault(t => t.DataRow == row);
                bool fail = false;
                if (ukResult != null)
                {
                    if (ukResult.FieldUniquekeyValidResults.Any())
                    {
                        // The key group's matched registration may share the row's unique values.
                        // For example, if the key matches registration U1 and a phone value also
                        // matches only U1, the row is just updating U1 and passes; a match on
                        // another uuid fails it.
                        var joinUuid = item.Relation.MatchedJoins.Count > 0 ? item.Relation.MatchedJoins[0].uuid : "";
                        foreach (var ukItem in ukResult.FieldUniquekeyValidResults.Keys)
                        {
                            var ukFieldResult = ukResult.FieldUniquekeyValidResults[ukItem];
                            if (ukFieldResult.Relation.MatchedJoins.Any(t => t.uuid != joinUuid))//数据重复
                            {
                                var ukDescription = "UniqueKey_" + ukFieldResult.UniqueMatchInfo.ColTitle;
                                string repeaterJoinsCode = string.Join(
                                    ",",
                                    ukFieldResult.Relation.MatchedJoins.Where(t => t.uuid != joinUuid).Select(t => t.SignInCode).Distinct().ToArray());
                                string message = string.Format(Resource.SR.GetResource("字段【{0}】与系统中其它数据重复，系统数据签到码:{1}"), ukFieldResult.UniqueMatchInfo.ColTitle, repeaterJoinsCode);
                                // The error goes to every row of the key group, not only the
                                // selected row.
                                foreach (var dr in item.Relation.SourceRows)
                                {
                                    this.AppendRowError(dr, message);
                                }
                                fail = true;
                            }
                        }
                    }
                }
                else
                {
                    fail = true;
                }
                if (!fail)
                {
                    dic[row] = item.Relation.MatchedJoins.FirstOrDefault();
                }
            }
            return dic;
        }


        /// <summary>
        /// Adds a message to the row error. An empty error becomes the message, and others are
        /// joined with ";": "A" then "B" gives "A;B". A message already contained in the text is
        /// not added again. Setting RowError makes HasErrors true, which is what
        /// GetImportFailedDataRows collects.
        /// </summary>
        private void AppendRowError(DataRow dr, string errMessage)
        {
            if (string.IsNullOrWhiteSpace(dr.RowError))
            {
                dr.RowError = errMessage;
            }
            else if (dr.RowError.Contains(errMessage))
            {
                return;
            }
            else
            {
                dr.RowError = dr.RowError + ";" + errMessage;
            }
        }

        /// <summary>
        /// Looks only at column errors; a row-level error set through AppendRowError does not count
        /// here.
        /// </summary>
        private bool HasColumnError(DataRow dr)
        {
            var erroHeaders = dr.GetColumnsInError();
            return erroHeaders.Any();
        }


        /// <summary>
        /// 获取能导入的主键验证结果
        /// </summary>
        /// <returns></returns>
        private List<PrimarykeyValidResult> GetCanImportPrimaryKeyValidResults()
        {
            List<PrimarykeyValidResult> results = new List<PrimarykeyValidResult>();
            // The key columns' field display names, joined with commas, label every key error
            // message from this method.
            string pkColTitles = string.Join(",", Config.FieldRelations.Where(t => t.IsImport && t.IsPrimarKey && t.MatchedField != null).Select(t => t.MatchedField.DisplayName).ToArray());
            foreach (var item in this._primaryKeyValidResults)
            {
                var table2EventJoines = item.Value;
                if (table2EventJoines.Relation.SourceRows.Count > 0)
                {
                    //多行数据的合理性
                    StringBuilder sb = new StringBuilder();
                    var sourceRows = table2EventJoines.Relation.SourceRows;
                    var matchedJoins = table2EventJoines.Relation.MatchedJoins;
                    // When several sheet rows share a key, exactly one of them must be free of
                    // column errors. Zero or two or more such rows count as a duplicate. For
                    // example, rows at indexes 2 and 5 that are both clean give the row numbers
                    // "3,6".
                    if (sourceRows.Count > 1)
                    {
                        int validCount = sourceRows.Count(t => !HasColumnError(t));
                        if (validCount == 0 || validCount > 1)//两条及以上合理的数据信息重复
                        {
                            var qitaRowNames = string.Join(",", sourceRows.OrderBy(t => t.Table.Rows.IndexOf(t))
                                .Select(t => (t.Table.Rows.IndexOf(t) + 1).ToString()).ToArray());
                            string err = string.Format(Resource.SR.GetResource("【{0}】与表格中其它行数据重复，原表行号:{1}"), pkColTitles, qitaRowNames);
                            sb.Append(err);
                        }
                    }

                    //如果无主键的系统数据重复
                    if (matchedJoins.Count > 1)
                    {
                        var signInCodes = string.Join(",", matchedJoins.Select(t => t.SignInCode).Distinct().ToArray());
                        string err = string.Format(Resource.SR.GetResource("【{0}】与系统已有数据重复，执行【不导入】操作，系统数据签到码:{1}"), pkColTitles, signInCodes);
                        sb.Append(err);
                    }
                    else if (table2EventJoines.Relation.MatchedJoins.Count == 1)//有主键的系统数据
                    {
                        // With a single match, the sheet may not move the registration to another
                        // category or ticket type. The first sheet row's text is compared with the
                        // current category name and ticket title.
                        var cate = this.Config.ObjectEvent.JoinCates.FirstOrDefault(t => t.CateId == matchedJoins[0].JoinCateId);
                        var relation = this.Config.FieldRelations.FirstOrDefault(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == "JoinCateId");
                        if (relation != null)
                        {
                            string cateName = this.GetFieldValue(sourceRows[0], relation);
                            if (cate != null && cateName != cate.Name)
                            {
                                string err = string.Format(Resource.SR.GetResource("【{0}】与系统已有数据重复，不可修改已有数据的【{1}】数据，系统数据签到码:{2}"), pkColTitles, "通道", matchedJoins[0].SignInCode);
                                sb.Append(err);
                            }
                        }
                        var ticketRelation = this.Config.FieldRelations.FirstOrDefault(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == "TicketId");
                        if (ticketRelation != null && cate != null)
                        {
                            var ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == matchedJoins[0].TicketId);
                            var ticketTitle = this.GetFieldValue(sourceRows[0], ticketRelation);
                            if (ticket != null && ticket.Title != ticketTitle)
                            {
                                string err = string.Format(Resource.SR.GetResource("【{0}】与系统已有数据重复，不可修改已有数据的【{1}】数据，系统数据签到码:{2}"), pkColTitles, "票种", matchedJoins[0].SignInCode);
                                sb.Append(err);
                            }
                        }
                    }

                    // Any error is added to every row in the group, including rows that were
                    // otherwise fine.
                    if (sb.Length > 0)//如果有错误，记录对应的行
                    {
                        var err = sb.ToString();
                        foreach (var dr in sourceRows)
                        {
                            AppendRowError(dr, err);
                        }
                    }
                    else
                    {
                        // The group is accepted only if exactly one of its rows has no error of
                        // any kind. Row errors count here, such as the missing-update-target
                        // error, unlike the column-only count above.
                        if (table2EventJoines.Relation.SourceRows.Count(t => t.HasErrors == false) == 1)
                        {
                            results.Add(item.Value);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Shortcut to Config.SourceData. The constructor ensures it is not null.
        /// </summary>
        private DataTable Table
        {
            get { return this.Config.SourceData; }
        }

        /// <summary>
        /// 获取通过所有唯一性参数验证的数据行集合
        /// </summary>
        /// <returns></returns>
        private List<DataRowUniquekeyValidResultView> GetCanImportUniqueKeysValidResults()
        {
            // Views whose GetSourceDataRows(true) and GetMatchedJoins counts are both at most one
            // are accepted as they are. All other views only get error messages and are left out
            // of the result.
            List<DataRowUniquekeyValidResultView> results = new List<DataRowUniquekeyValidResultView>(_dataRowUkValidResults.Where(t => t.Value.GetSourceDataRows(true).Count <= 1 && t.Value.GetMatchedJoins().Count <= 1).Select(t => t.Value).ToList());
            foreach (var dataRowResult in _dataRowUkValidResults.Where(t => t.Value.GetSourceDataRows(true).Count > 1 || t.Value.GetMatchedJoins().Count > 1).ToList())
            {
                var sourceRows = dataRowResult.Value.GetSourceDataRows(false);
                var matchedJoins = dataRowResult.Value.GetMatchedJoins();
                var ukMatchInfos = this.Config.FieldRelations.Where(t => t.IsImport && t.MatchedField != null && t.IsPrimarKey).ToList();
                // The row's composite primary key finds its key group. A registration matched by
                // that key alone is not counted as a duplicate of the row's unique values.
                var pkVal = GetJoinPrimaryKeyValue(dataRowResult.Key, ukMatchInfos);
                CLEventUserJoin primaryKeyMatchedJoin = null;
                if (this._primaryKeyValidResults.ContainsKey(pkVal))
                {
                    var matchedJoins4PkResults = this._primaryKeyValidResults[pkVal].Relation.MatchedJoins;
                    if (matchedJoins4PkResults.Count == 1)
                    {
                        primaryKeyMatchedJoin = matchedJoins4PkResults[0];
                    }
                }
                int rowIndex = Table.Rows.IndexOf(dataRowResult.Key);
                foreach (var item in dataRowResult.Value.FieldUniquekeyValidResults)
                {
                    string desc = "UniqueKey_" + item.Key.ColTitle;
                    ImportFileTitle2JoinFieldRelation matchInfo = item.Key;
                    string fieldVal = this.GetFieldValue(dataRowResult.Key, matchInfo);
                    StringBuilder sb = new StringBuilder();
                    if (sourceRows.Count > 1)//如果表内存在重复数据
                    {
                        // Only rows with this field's value are compared. If any of them is at a
                        // different table position, all of their 1-based row numbers are listed.
                        // For example, indexes 4 and 9 give "5,10".
                        var data = sourceRows.Where(t => this.GetFieldValue(t, matchInfo) == fieldVal).ToList();
                        if (data.Any(t => Table.Rows.IndexOf(t) != rowIndex))
                        {
                            var rows = string.Join(",", data.OrderBy(t => Table.Rows.IndexOf(t)).Select(t => (Table.Rows.IndexOf(t) + 1).ToString()).ToArray());
                            string err = string.Format(Resource.SR.GetResource("字段【{0}】与原表格中其它行数据重复，行号:{1}"), item.Key.ColTitle, rows);
                            sb.Append(err);
                        }
                    }
                    if (matchedJoins.Count > 0)//如果和系统数据重复
                    {
                        var datas = matchedJoins.Where(t => (t.GetEventJoinFieldValue(matchInfo.MatchedField, true) + "" == fieldVal)).ToList();
                        // Registrations with the same value count as duplicates unless the row's
                        // primary key matched exactly that registration.
                        if (datas.Any(t => primaryKeyMatchedJoin == null || primaryKeyMatchedJoin.uuid != t.uuid))
                        {
                            string result = string.Join(",", datas.Select(t => t.SignInCode).Distinct().ToArray());
                            string err = string.Format(Resource.SR.GetResource("字段【{0}】与系统中其它数据重复，系统数据签到码:{1}"), item.Key.ColTitle, result);
                            sb.Append(err);
                        }
                    }
                    if (sb.Length > 0)
                    {
                        var err = sb.ToString();
                        // The message is added to every row returned by GetSourceDataRows(false),
                        // so all rows involved in the conflict are marked.
                        foreach (var dr in sourceRows)
                        {
                            AppendRowError(dr, err);
                        }
                    }
                }
            }
            return results;
        }


        /// <summary>
        /// Collects, in table order, every row with any row or column error, including errors added
        /// while SeparateData was choosing importable rows.
        /// </summary>
        private List<DataRow> GetImportFailedDataRows()
        {
            List<DataRow> results = new List<DataRow>();
            foreach (DataRow row in Table.Rows)
            {
                if (row.HasErrors)
                {
                    results.Add(row);
                }
            }
            return results;
        }

        #endregion

        #region type define

        private const string PrimaryKeyErrorCodeGroup = "PrimaryKey";

        private const string UniqueKeyRepeatErrorCodeGroup = "UniqueKey";

        private const string MobileInvalidErrorCodeGroup = "MobileInvalid";

        private const string EmailInvalidErrorCodeGroup = "EmailInvalid";

        private const string IdCardNoInvalidErrorCodeGroup = "IdCardNoInvalid";
        #endregion

        #region 验证器实例

        private readonly IDataValidator _mobileValidator = new MobileDataValidator();

        private readonly IDataValidator _emailValidator = new EmailDataValidator();

        private readonly IDataValidator _idCardNoValidator = new IdCardNoDataValidator();

        #endregion
    }
}

/*
 * Checks rows read from an import file of event sign-up records against each other and against
 * records already stored for the event. It then splits them into rows that can be imported and
 * rows that failed, each failed row carrying its messages. The constructor picks a reader for the
 * configured file and subscribes to its progress and completion events. StartProcess begins the
 * read, the reader passes each row through InitJoin, and on completion the rows are validated and
 * separated. Validation fills lookup tables keyed by primary-key text, by field and value, and by
 * row, and queries the event join service for stored matches; separation reads those tables and an
 * error recorder and writes its results back onto the shared ImportConfig.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.Import.Readers;
using SignIn.Presenters.Import.Validators;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.Import
{
    /// <summary>
    /// Pairs an IJoinReader with validation logic: the reader produces the rows, and this class
    /// decides which can be imported and why the others cannot.
    /// </summary>
    public class ImportJoinProcessorV1
    {
        /// <summary>
        /// Fails before any reading starts: ArgumentNullException for a missing config,
        /// ArgumentException when the source path is empty or no file exists there, and
        /// NotSupportedException when the factory has no reader for the file.
        /// </summary>
        public ImportJoinProcessorV1(ImportConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (string.IsNullOrEmpty(config.SourceFileName) || !System.IO.File.Exists(config.SourceFileName))
            {
                throw new ArgumentException(SR.GetResource("无效的文件路径或者文件不存在！"), "config");
            }

            this.Config = config;

            // The factory chooses the reader from the config; a null result is treated as an
            // unsupported file type.
            this._reader = JoinReaderFactory.GetJoinReader(config);

            if (this._reader == null)
            {
                throw new NotSupportedException(SR.GetResource("不支持的文件类型！"));
            }

            // The initializer and handlers are attached here, before StartProcess can be called,
            // so each row the reader initializes goes through InitJoin and completion reaches this
            // instance.
            this._reader.Initializer = new ImportJoinInitializer(this.InitJoin);
            this._reader.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(this._reader_ProgressChanged);
            this._reader.ReadCompleted += new EventHandler<RunWorkerCompletedEventArgs>(this._reader_ReadCompleted);

            // Resolved once, then used by both the primary-key and the unique-key checks to look
            // up stored records of the event.
            this.EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        protected IEventJoinModel EventJoinInterface { get; private set; }

        private readonly IJoinReader _reader;

        /// <summary>
        /// 手机号码格式错误代码
        /// </summary>
        public const int JoinMobileErrorCode = 1;

        /// <summary>
        /// 邮箱格式错误代码
        /// </summary>
        public const int JoinEmailErrorCode = 2;

        /// <summary>
        /// Group names passed to the error recorder; unique-key errors found during separation use
        /// a group built from "UniqueKey_" and the field's display name instead.
        /// </summary>
        private const string PrimaryKeyErrorCodeGroup = "PrimaryKey";

        private const string UniqueKeyRepeatErrorCodeGroup = "UniqueKey";

        private const string MobileInvalidErrorCodeGroup = "MobileInvalid";

        private const string EmailInvalidErrorCodeGroup = "EmailInvalid";

        public ImportConfig Config { get; private set; }

        /// <summary>
        /// When false, ShowProgress stays silent even if a global reporter is set.
        /// </summary>
        public bool HandleProgressReport { get; set; }

        /// <summary>
        /// Set at the end of every completion path, including cancellation and a failed read, so
        /// true alone does not mean the import data is ready; check ReadDataException and the
        /// config as well.
        /// </summary>
        public bool IsProcessCompleted { get; private set; }

        /// <summary>
        /// Results are not returned here; they are delivered through the reader's ReadCompleted
        /// event to _reader_ReadCompleted.
        /// </summary>
        public void StartProcess()
        {
            this._reader.Read();
        }

        /// <summary>
        /// If cancellation takes effect, the completion handler skips validation and only marks the
        /// process completed.
        /// </summary>
        public void StopProcess()
        {
            this._reader.CancelRead();
        }

        /// <summary>
        /// 读取过程中出现的异常
        /// </summary>
        public Exception ReadDataException { get; private set; }

        /// <summary>
        /// 分组主键表单验证结果
        /// </summary>
        private readonly IDictionary<string, PrimaryKeysValidResult> _primaryKeyValidResults = new Dictionary<string, PrimaryKeysValidResult>();

        /// <summary>
        /// 单个的临时唯一数据验证结果
        /// </summary>
        private readonly IDictionary<CLEventUserJoinField, IDictionary<string, UniqueKeysValidResult>> _uniqueKeyValidTempResults = new Dictionary<CLEventUserJoinField, IDictionary<string, UniqueKeysValidResult>>();

        /// <summary>
        /// 表单记录唯一数据验证结果
        /// </summary>
        private readonly IDictionary<CLEventUserJoin, JoinUniqueKeysValidResult> _joinUniqueKeysValidResults = new Dictionary<CLEventUserJoin, JoinUniqueKeysValidResult>();

        /// <summary>
        /// 系统中与待导入数据重复的既有数据
        /// </summary>
        private readonly IDictionary<string, CLEventUserJoin> _existJoins = new Dictionary<string, CLEventUserJoin>();

        /// <summary>
        /// 手机号码的字段验证器
        /// </summary>
        private readonly IJoinFieldValueValidator _mobileFieldValueValidator = new JoinMobileFieldValidator();

        /// <summary>
        /// 邮箱的邮箱验证器
        /// </summary>
        private readonly IJoinFieldValueValidator _emailFieldValueValidator = new JoinEmailFieldValidator();

        /// <summary>
        /// 验证已有的导入的数据
        /// </summary>
        private readonly List<string> _existImportJoinsUUIds = new List<string>();

        /// <summary>
        /// 错误信息记录者
        /// </summary>
        private readonly ErrorRecorder _errorRecorder = new ErrorRecorder();

        #region processing

        private void _reader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A null UserState becomes an empty string through the concatenation.
            this.ShowProgress(e.ProgressPercentage, e.UserState + "");
        }

        private void _reader_ReadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation leaves every result property untouched.
            if (e.Cancelled)
            {
            }
            else if (e.Result is Exception)
            {
                // A read error arrives as the Result object rather than through e.Error, so it is
                // detected by type.
                this.ReadDataException = e.Result as Exception;
            }
            else
            {
                // The as-cast yields null for any other result type; ValidateJoins treats null
                // like an empty list.
                this.Config.ImportAllJoins = e.Result as List<CLEventUserJoin>;
                // Validation must finish first, because SeparateData only reads the tables and
                // error records that validation fills.
                this.ValidateJoins(this.Config.ImportAllJoins);
                this.SeparateData();
            }

            this.IsProcessCompleted = true;
        }

        /// <summary>
        /// Validation steps always pass 0 as the percentage, so during checking only the status
        /// text changes.
        /// </summary>
        private void ShowProgress(int progress, string status)
        {
            if (this.HandleProgressReport && ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, status, true);
            }
        }

        /// <summary>
        /// Used as the reader's initializer for each row. Event and company ids always come from
        /// the configured event. User ids default to the current user when the row holds 0 or less.
        /// Category and ticket are filled only when the row has none and the config supplies one.
        /// Example: a row with TicketId 0 and a configured ticket takes that ticket's id, title and
        /// price. A null row is returned unchanged.
        /// </summary>
        private CLEventUserJoin InitJoin(CLEventUserJoin join)
        {
            if (join != null)
            {
                join.EventId = this.Config.ObjectEvent.EventId;
                join.ScrmCompanyId = this.Config.ObjectEvent.ScrmCompanyId;
                if (join.BelongsUserId <= 0)
                {
                    join.BelongsUserId = ApplicationFramework.CurrentUser.UserId;
                }
                if (join.UserId <= 0)
                {
                    join.UserId = ApplicationFramework.CurrentUser.UserId;
                }
                if (join.JoinCateId <= 0 && this.Config.JoinCate != null)
                {
                    join.JoinCateId = this.Config.JoinCate.CateId;
                    join.JoinCateName = this.Config.JoinCate.Name;
                }
                if (join.TicketId <= 0 && this.Config.Ticket != null)
                {
                    join.TicketTitle = this.Config.Ticket.Title;
                    join.TicketId = this.Config.Ticket.TicketId;
                    join.TicketPrice = this.Config.Ticket.Price;
                }
            }

            return join;
        }

        private void ValidateJoins(List<CLEventUserJoin> joins)
        {
            this.ShowProgress(0, SR.GetResource("正在检测数据..."));

            // Only these four tables are reset here; _existImportJoinsUUIds and _errorRecorder
            // keep anything added to them before.
            this._existJoins.Clear();

            this._primaryKeyValidResults.Clear();
            this._uniqueKeyValidTempResults.Clear();
            this._joinUniqueKeysValidResults.Clear();

            // Mobile and email format checks run only when the config asks for them and the
            // matching field is actually mapped for import.
            if (joins != null && joins.Any())
            {
                var needValidJoinMobile = this.Config.NeedValidMobileAndEmailData && Config.FieldMatchInfos.Any(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == "Mobile");
                var needValidJoinEmail = this.Config.NeedValidMobileAndEmailData && Config.FieldMatchInfos.Any(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == "Email");
                for (int i = 0; i < joins.Count; i++)
                {
                    var join = joins[i];
                    // i + 1 makes the status count rows from one.
                    this.ShowProgress(0, String.Format(SR.GetResource("正在检测{0}条数据..."), i + 1));

                    // A failed format check tags the row, which keeps it out of the importable set
                    // later, but the key checks below still run for it so it is counted in
                    // duplicate groups.
                    if (needValidJoinMobile)
                    {
                        this.ValidJoinMobile(join);
                    }

                    if (needValidJoinEmail)
                    {
                        this.ValidJoinEmail(join);
                    }

                    this.ValidateJoinPrimaryKeys(join);
                    // Runs after the primary-key check so _existJoins already holds the stored
                    // records the key lookup found, which the unique check searches before
                    // querying.
                    this.ValidateJoinUniqueKeys(join);
                    this.ValidSystemFields(join);
                }
            }
        }

        /// <summary>
        /// On failure the row's Tag becomes, or gains an entry in, a dictionary keyed by
        /// JoinMobileErrorCode; any non-null Tag later excludes the row from import. The message is
        /// also recorded so it reaches ImportErrorMsg.
        /// </summary>
        private void ValidJoinMobile(CLEventUserJoin join)
        {
            if (!this._mobileFieldValueValidator.Validate(join))
            {
                var tag = join.Tag as Dictionary<int, string>;
                if (tag == null)
                {
                    tag = new Dictionary<int, string>();
                    join.Tag = tag;
                }
                tag[ImportJoinProcessorV1.JoinMobileErrorCode] = SR.GetResource("手机号格式不正确");
                this._errorRecorder.Record(ImportJoinProcessorV1.MobileInvalidErrorCodeGroup, "手机号格式不正确", new CLEventUserJoin[] { join });
            }
        }

        /// <summary>
        /// Same pattern as the mobile check, keyed by JoinEmailErrorCode and recorded under the
        /// email group.
        /// </summary>
        private void ValidJoinEmail(CLEventUserJoin join)
        {
            if (!this._emailFieldValueValidator.Validate(join))
            {
                var tag = join.Tag as Dictionary<int, string>;
                if (tag == null)
                {
                    tag = new Dictionary<int, string>();
                    join.Tag = tag;
                }
                tag[ImportJoinProcessorV1.JoinEmailErrorCode] = SR.GetResource("邮箱地址格式不正确");
                this._errorRecorder.Record(ImportJoinProcessorV1.EmailInvalidErrorCodeGroup, "邮箱地址格式不正确", new CLEventUserJoin[] { join });
            }
        }

        #region 主键

        /// <summary>
        /// Groups rows by primary-key text. The first row with a given key creates the group and
        /// runs the only stored-record query for it; later rows with the same key are just appended
        /// to SourceJoins. With no primary-key fields configured, nothing is grouped.
        /// </summary>
        private void ValidateJoinPrimaryKeys(CLEventUserJoin join)
        {
            if (this.Config.PrimaryKeyFields != null && this.Config.PrimaryKeyFields.Any())
            {
                var primaryKeyValue = this.GetJoinPrimaryKeyValue(join);
                if (!this._primaryKeyValidResults.ContainsKey(primaryKeyValue))
                {
                    // EventId is ANDed with a sub-group of ANDed field matches, so only an existing
                    // row that matches every key field in the event counts as a match.
                    var filter = FilterCondition.CreateFilterCondition("EventId", this.Config.ObjectEvent.EventId, FilterCompareType.Equal, FilterLogicType.And);
                    foreach (var field in this.Config.PrimaryKeyFields)
                    {
                        var fieldValue = join.GetEventJoinFieldValue(field, true);
                        var subFilter = FilterCondition.CreateFilterCondition(field.FieldName, fieldValue, FilterCompareType.Equal, FilterLogicType.And);
                        filter.SubFilterConditions.Add(subFilter);
                    }

                    var primaryKeyResult = new PrimaryKeysValidResult { PrimaryKeyValue = primaryKeyValue };
                    primaryKeyResult.Relation.SourceJoins.Add(join);

                    // Added before the query so the group exists even when the lookup finds
                    // nothing.
                    this._primaryKeyValidResults.Add(primaryKeyValue, primaryKeyResult);

                    // Later checks only distinguish between no stored match, exactly one, and more
                    // than one.
                    var primaryKeyMatchedJoins = this.EventJoinInterface.GetPagerByFilter(filter, 1, 2);
                    // A null page or null data is treated as no stored match.
                    var relationJoins = primaryKeyMatchedJoins == null || primaryKeyMatchedJoins.Data == null ? new List<CLEventUserJoin>() : primaryKeyMatchedJoins.Data;

                    primaryKeyResult.Relation.MatchedJoins.AddRange(relationJoins);

                    //累积系统中与待导入的Joins有重复的记录，用于后续操作
                    foreach (var existJoin in relationJoins)
                    {
                        // Stored records are cached by uuid so unique-key checks can reuse them;
                        // for each newly cached record, the uuid of the importing row is added to
                        // the list handed to the config in SeparateData.
                        if (!this._existJoins.ContainsKey(existJoin.uuid))
                        {
                            this._existJoins.Add(existJoin.uuid, existJoin);

                            this._existImportJoinsUUIds.Add(join.uuid);
                        }
                    }
                }
                else
                {
                    // A repeated key joins the existing group without a new query; SeparateData
                    // later decides whether the repetition is allowed.
                    this._primaryKeyValidResults[primaryKeyValue].Relation.SourceJoins.Add(join);
                }
            }
        }

        /// <summary>
        /// Builds the grouping key from each primary-key field's value, converted to text, trimmed
        /// and followed by a line break, in configured field order. Example: fields Name then
        /// Mobile with values " A " and 100 give "A", newline, "100", newline, so rows that differ
        /// only by surrounding spaces share a group. With no key fields the result is the empty
        /// string.
        /// </summary>
        private string GetJoinPrimaryKeyValue(CLEventUserJoin join)
        {
            StringBuilder stb = new StringBuilder();
            if (this.Config.PrimaryKeyFields != null && this.Config.PrimaryKeyFields.Any())
            {
                foreach (var field in this.Config.PrimaryKeyFields)
                {
                    var fieldValue = join.GetEventJoinFieldValue(field, true);
                    stb.AppendLine((fieldValue + "").Trim());
                }
            }
            return stb.ToString();
        }

        #endregion

        #region 唯一键

        /// <summary>
        /// Runs only when unique-key validation is enabled and fields are listed; empty values are
        /// allowed for these fields.
        /// </summary>
        private void ValidateJoinUniqueKeys(CLEventUserJoin join)
        {
            if (this.Config.EnableUniqueKeyValidate && Config.UniqueKeyFields != null && Config.UniqueKeyFields.Any())
            {
                foreach (var field in this.Config.UniqueKeyFields)
                {
                    this.ValidateJoinUniqueField(join, field, true);
                }
            }
        }

        /// <summary>
        /// All rows holding the same trimmed value for a field share one UniqueKeysValidResult, so
        /// they collect in one SourceJoins list and share the stored matches. A row's own
        /// JoinUniqueKeysValidResult links to that shared result only when the value is not empty,
        /// so empty values never count as collisions.
        /// </summary>
        private void ValidateJoinUniqueField(CLEventUserJoin join, CLEventUserJoinField field, bool allowEmpty = true)
        {
            //取得join对应的验证结果
            if (!this._joinUniqueKeysValidResults.ContainsKey(join))
            {
                // Created before the value is read, so every checked row has an entry even when
                // its value turns out empty.
                this._joinUniqueKeysValidResults.Add(join, new JoinUniqueKeysValidResult(join));
            }

            var joinValidateResult = this._joinUniqueKeysValidResults[join];

            //取值字符串
            var fieldValue = join.GetEventJoinFieldValue(field, true) + "";

            //取得临时的单个字段的验证结果
            IDictionary<string, UniqueKeysValidResult> fieldTempValidResults;

            if (!this._uniqueKeyValidTempResults.ContainsKey(field))
            {
                fieldTempValidResults = new Dictionary<string, UniqueKeysValidResult>();
                this._uniqueKeyValidTempResults.Add(field, fieldTempValidResults);
            }
            else
            {
                fieldTempValidResults = this._uniqueKeyValidTempResults[field];
            }

            // When empty values are not allowed, the row gets a not-empty error and leaves before
            // joining any shared group.
            if (string.IsNullOrEmpty(fieldValue) && !allowEmpty)
            {
                this._errorRecorder.Record("", string.Format(SR.GetResource("字段【{0}】不能为空"), field.DisplayName), new CLEventUserJoin[] { join });
                return;
            }

            //血泪教训，数字要先转成Text 再Trim不然一些数字转换异常
            fieldValue = (fieldValue + "").Trim();

            UniqueKeysValidResult fieldTempValidResult;

            if (!fieldTempValidResults.ContainsKey(fieldValue))
            {
                fieldTempValidResult = new UniqueKeysValidResult(field, fieldValue);
                fieldTempValidResults.Add(fieldValue, fieldTempValidResult);
            }
            else
            {
                fieldTempValidResult = fieldTempValidResults[fieldValue];
            }

            // Empty values skip both the stored lookup and the link into the row's own result.
            if (!string.IsNullOrEmpty(fieldValue))
            {
                // Records cached by earlier checks are searched first; any hit means no query is
                // made for this value.
                var existMatchedJoins = _existJoins.Values.Where(t => t.GetEventJoinFieldValue(field.FieldName) + "" == fieldValue).ToList();
                if (existMatchedJoins.Any())
                {
                    //和系统中的取得重复的记录
                    fieldTempValidResult.Relation.MatchedJoins.AddRange(existMatchedJoins);
                }
                else
                {
                    //取得与系统中其它join匹配的数据
                    var filter = FilterCondition.CreateFilterCondition("EventId", this.Config.ObjectEvent.EventId, FilterCompareType.Equal, FilterLogicType.And);
                    var subFilter = FilterCondition.CreateFilterCondition(field.FieldName, fieldValue, FilterCompareType.Equal, FilterLogicType.And);

                    filter.SubFilterConditions.Add(subFilter);

                    // Queried with the event id and the trimmed value; each record found is cached
                    // and added to the shared result without repeating a uuid.
                    var uniqueMatchedJoins = this.EventJoinInterface.GetPagerByFilter(filter, 1, 2);
                    if (uniqueMatchedJoins != null && uniqueMatchedJoins.Data != null && uniqueMatchedJoins.Data.Any())
                    {
                        foreach (var item in uniqueMatchedJoins.Data)
                        {
                            if (!this._existJoins.ContainsKey(item.uuid))
                            {
                                this._existJoins.Add(item.uuid, item);
                            }

                            if (fieldTempValidResult.Relation.MatchedJoins.All(t => t.uuid != item.uuid))
                            {
                                fieldTempValidResult.Relation.MatchedJoins.Add(item);
                            }
                        }
                    }
                }

                // The first link for a field on a row is kept; later calls for the same field and
                // row leave it as it is.
                if (!joinValidateResult.FieldValidResults.ContainsKey(field))
                {
                    joinValidateResult.FieldValidResults.Add(field, fieldTempValidResult);
                }
            }

            // Rows are added by uuid, so checking the same row and field twice does not count it
            // as a duplicate of itself.
            if (fieldTempValidResult.Relation.SourceJoins.All(t => t.uuid != join.uuid))
            {
                fieldTempValidResult.Relation.SourceJoins.Add(join);
            }
        }

        #endregion

        #region 系统字段验证

        /// <summary>
        /// The sign-in code check applies whenever the field qualifies and rejects empty values;
        /// the id card and tracking code checks also need EnableUniqueSystemFieldsVaildate and
        /// accept empty values.
        /// </summary>
        private void ValidSystemFields(CLEventUserJoin join)
        {
            this.ValidJoinSignInCode(join);
            this.ValidJoinSystemField(join, "IdCardNo");
            this.ValidJoinSystemField(join, "TrackingCode");
        }

        /// <summary>
        /// Returns true only for an imported field that is neither the whole primary key nor
        /// already covered by enabled unique-key validation, so no field is checked twice. Example:
        /// with primary-key fields [SignInCode], one name matches out of one, so the field is
        /// skipped; with an empty primary-key list, 0 equals 0 and the field is skipped as well.
        /// </summary>
        private bool IsNeedValidJoinSystemField(string fieldName)
        {
            if (Config.FieldMatchInfos.Any(t => t.IsImport && t.MatchedField != null && t.MatchedField.FieldName == fieldName))
            {
                if ((Config.PrimaryKeyFields.Count(t => t.FieldName == fieldName)) == Config.PrimaryKeyFields.Count)
                {
                    return false;
                }
                else if (Config.EnableUniqueKeyValidate && Config.UniqueKeyFields != null && Config.UniqueKeyFields.Any(t => t.FieldName == fieldName))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        private void ValidJoinSignInCode(CLEventUserJoin join)
        {
            //签到码判断重复，只需要判断唯一就行
            var fieldName = "SignInCode";
            if (this.IsNeedValidJoinSystemField(fieldName))
            {
                // The first import mapping for this name supplies the field object that the shared
                // per-field table is keyed by.
                var matchInfo = Config.FieldMatchInfos.FirstOrDefault(t => t.MatchedField != null && t.IsImport && t.MatchedField.FieldName == fieldName);
                if (matchInfo != null && matchInfo.MatchedField != null)
                {
                    ValidateJoinUniqueField(join, matchInfo.MatchedField, false);
                }
            }
        }

        /// <summary>
        /// 验证系统预设数据
        /// </summary>
        /// <param name="join"></param>
        private void ValidJoinSystemField(CLEventUserJoin join, string fieldName)
        {
            if (this.Config.EnableUniqueSystemFieldsVaildate && this.IsNeedValidJoinSystemField(fieldName))
            {
                var matchInfo = Config.FieldMatchInfos.FirstOrDefault(t => t.MatchedField != null && t.IsImport && t.MatchedField.FieldName == fieldName);
                if (matchInfo != null && matchInfo.MatchedField != null)
                {
                    ValidateJoinUniqueField(join, matchInfo.MatchedField);
                }
            }
        }

        #endregion

        #endregion

        #region 数据处理

        /// <summary>
        /// GetCanDoImportJoins must run before GetImportFailedJoins, because the can-import checks
        /// record the key and uniqueness errors from which the failed list is built.
        /// </summary>
        private void SeparateData()
        {
            this.ShowProgress(0, SR.GetResource("正在整理数据..."));

            this.Config.CanImportJoins = this.GetCanDoImportJoins();
            this.Config.FailedJoins = this.GetImportFailedJoins();
            this.Config.ExistImportJoinUUIds = this._existImportJoinsUUIds;
        }

        /// <summary>
        /// Any entry in the per-field unique table means some unique or system-field check ran, so
        /// rows must pass both kinds of check; otherwise only the primary-key outcome decides.
        /// </summary>
        private Dictionary<CLEventUserJoin, CLEventUserJoin> GetCanDoImportJoins()
        {
            if (this._uniqueKeyValidTempResults.Any())
            {
                return GetCanImportJoinsByValidPrimaryKeyAndUniqueKeys();
            }
            else
            {
                return GetCanImportJoinsByOnlyValidPrimaryKey();
            }
        }

        /// <summary>
        /// Maps each importable row to the stored record its key matched, or to null when none
        /// matched.
        /// </summary>
        private Dictionary<CLEventUserJoin, CLEventUserJoin> GetCanImportJoinsByOnlyValidPrimaryKey()
        {
            Dictionary<CLEventUserJoin, CLEventUserJoin> result = new Dictionary<CLEventUserJoin, CLEventUserJoin>();

            var canImportPrimaryKeyValidResults = this.GetCanImportPrimaryKeyValidResults();
            foreach (var primaryKeyValidResult in canImportPrimaryKeyValidResults)
            {
                // A passing group has exactly one untagged row, so FirstOrDefault picks that row.
                var join = primaryKeyValidResult.Relation.SourceJoins.FirstOrDefault(t => t.Tag == null);
                if (join != null)
                {
                    result[join] = primaryKeyValidResult.Relation.MatchedJoins.FirstOrDefault();
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from rows whose primary-key group passed and keeps those whose uniqueness result
        /// also passed. A unique field may match the stored record the key matched, since that
        /// record is the one being paired, but any other stored match rejects the row. Example: the
        /// key matches stored record X; a Mobile value matching only X passes, while one matching X
        /// and Y records an error naming Y's sign-in code.
        /// </summary>
        private Dictionary<CLEventUserJoin, CLEventUserJoin> GetCanImportJoinsByValidPrimaryKeyAndUniqueKeys()
        {
            Dictionary<CLEventUserJoin, CLEventUserJoin> result = new Dictionary<CLEventUserJoin, CLEventUserJoin>();

            var canImportPrimaryKeyValidResults = this.GetCanImportPrimaryKeyValidResults();
            var canImportJoinUniqueKeysValidResults = this.GetCanImportUniqueKeysValidResults();

            foreach (var primaryKeyValidResult in canImportPrimaryKeyValidResults)
            {
                //主键验证通过
                var join = primaryKeyValidResult.Relation.SourceJoins.FirstOrDefault(t => t.Tag == null);
                // Only results that passed GetCanImportUniqueKeysValidResults are searched, so a
                // row whose uniqueness result failed finds nothing here and is rejected below.
                var joinUniqueKeyValidResult = canImportJoinUniqueKeysValidResults.FirstOrDefault(t => t.Join == join);

                //如果主键验证后判断有问题，就不验证导入数据的唯一值了
                bool joinResultInValid = false;

                //必然有验证无效的与系统数据重复，因为不会导入
                if (joinUniqueKeyValidResult != null)
                {
                    //至少有一个验证无效的与系统或其它重复，所以不会导入
                    if (joinUniqueKeyValidResult.FieldValidResults.Any())
                    {
                        // Empty when the key matched nothing, so every stored match of a unique
                        // field then counts as a conflict.
                        var matchedSourceJoinUUID = primaryKeyValidResult.Relation.MatchedJoins.Count > 0 ? primaryKeyValidResult.Relation.MatchedJoins[0].uuid : "";

                        //唯一字段逐个验证，失败就记录
                        foreach (var field in joinUniqueKeyValidResult.FieldValidResults.Keys)
                        {
                            var fieldValidResult = joinUniqueKeyValidResult.FieldValidResults[field];

                            if (fieldValidResult.Relation.MatchedJoins.Any(t => t.uuid != matchedSourceJoinUUID))
                            {
                                var errorCodeGroup = "UniqueKey_" + fieldValidResult.UniqueField.DisplayName;
                                var message = string.Format(SR.GetResource("字段【{0}】与系统中其它数据重复，系统数据签到码:{1}"), fieldValidResult.UniqueField.DisplayName, string.Join(",", fieldValidResult.Relation.MatchedJoins.Where(t => t.uuid != matchedSourceJoinUUID).Select(t => t.SignInCode).Distinct().ToArray()));

                                // Recorded on all rows of the key group, not only on the chosen
                                // row.
                                this._errorRecorder.Record(errorCodeGroup, message, primaryKeyValidResult.Relation.SourceJoins);

                                joinResultInValid = true;
                            }
                        }
                    }
                }
                else
                {
                    // No passing uniqueness result means the row is rejected; any messages for it
                    // were recorded while the passing list was built.
                    joinResultInValid = true;
                }

                if (!joinResultInValid)
                {
                    // The value is the stored record matched by the primary key, or null when
                    // there is none.
                    result[join] = primaryKeyValidResult.Relation.MatchedJoins.FirstOrDefault();
                }
            }

            return result;
        }

        /// <summary>
        /// 主键验证通过的验证结果
        /// </summary>
        /// <returns></returns>
        private List<PrimaryKeysValidResult> GetCanImportPrimaryKeyValidResults()
        {
            // Decides for each primary-key group whether its single untagged row may go forward,
            // and records a message for each rule that fails. Groups with a failure, or without
            // exactly one untagged row, are left out.
            List<PrimaryKeysValidResult> canImportResults = new List<PrimaryKeysValidResult>();

            // Display names joined for messages, for example Name+Mobile.
            var primaryKeyNames = this.Config.PrimaryKeyFields == null
                                      ? ""
                                      : string.Join("+", this.Config.PrimaryKeyFields.Select(t => t.DisplayName).ToArray());

            //分组主键验证结果处理
            foreach (var kv in this._primaryKeyValidResults)
            {
                var validateResult = kv.Value;

                // Guards the SourceJoins[0] indexing below.
                if (validateResult.Relation.SourceJoins.Count > 0)
                {
                    bool joinResultInValid = false;

                    //一组数据中有重复，不能导入
                    if (validateResult.Relation.SourceJoins.Count > 1)
                    {
                        //判断为导入前判断未重复数据数据
                        int notTagCount = validateResult.Relation.SourceJoins.Count(t => t.Tag == null);
                        // One untagged row among several is tolerated, because the others already
                        // failed format checks. Zero untagged rows, or two or more, make the whole
                        // group a duplicate within the file, listed by sorted original line
                        // numbers.
                        if (notTagCount == 0 || notTagCount > 1)
                        {
                            var message = string.Format(SR.GetResource("【{0}】与表格中其它行数据重复，原表行号:{1}"), primaryKeyNames, string.Join(",", validateResult.Relation.SourceJoins.OrderBy(t => t.ImportedLine).Select(t => t.ImportedLine.ToString()).ToArray()));

                            this._errorRecorder.Record(PrimaryKeyErrorCodeGroup, message, validateResult.Relation.SourceJoins);

                            joinResultInValid = true;
                        }
                    }

                    //至少和系统已有数据匹配一条，就不能导入
                    if (validateResult.Relation.MatchedJoins.Count > 0)
                    {
                        // Under the Cancel operation any stored match rejects the group. Under any
                        // other operation exactly one stored match is allowed, and it must keep
                        // its category and ticket.
                        if (this.Config.PrimaryKeyRepeatOperateType == ImportDataOperateType.Cancel)
                        {
                            var message = string.Format(SR.GetResource("【{0}】与系统已有数据重复，执行【不导入】操作，系统数据签到码:{1}"), primaryKeyNames, string.Join(",", validateResult.Relation.MatchedJoins.Select(t => t.SignInCode).Distinct().ToArray()));

                            this._errorRecorder.Record(PrimaryKeyErrorCodeGroup, message, validateResult.Relation.SourceJoins);

                            joinResultInValid = true;
                        }
                        else
                        {
                            // Several stored records with the same key cannot be paired with one
                            // row, so the group is rejected.
                            if (validateResult.Relation.MatchedJoins.Count > 1)
                            {
                                var message = string.Format(SR.GetResource("【{1}】与系统已有多条数据重复，系统数据签到码:{0}"), string.Join(",", validateResult.Relation.MatchedJoins.Select(t => t.SignInCode).Distinct().ToArray()), primaryKeyNames);

                                this._errorRecorder.Record(PrimaryKeyErrorCodeGroup, message, validateResult.Relation.SourceJoins);

                                joinResultInValid = true;
                            }
                            else
                            {
                                //主键批次唯一性判断
                                if (validateResult.Relation.SourceJoins[0].JoinCateId != validateResult.Relation.MatchedJoins[0].JoinCateId)
                                {
                                    var message = string.Format(
                                        SR.GetResource("【{0}】与系统已有数据重复，不可修改已有数据的【通道】数据，系统数据签到码:{1}"),
                                        primaryKeyNames,
                                        validateResult.Relation.MatchedJoins[0].SignInCode
                                        );

                                    this._errorRecorder.Record(PrimaryKeyErrorCodeGroup, message, validateResult.Relation.SourceJoins);

                                    joinResultInValid = true;
                                }

                                // Category and ticket are checked independently, so both messages
                                // can be recorded for the same group.
                                if (validateResult.Relation.SourceJoins[0].TicketId != validateResult.Relation.MatchedJoins[0].TicketId)
                                {
                                    var message = string.Format(
                                        "【{0}】与系统已有数据重复，不可修改已有数据的【票种】数据，系统数据签到码:{1}",
                                        primaryKeyNames,
                                        validateResult.Relation.MatchedJoins[0].SignInCode
                                        );

                                    this._errorRecorder.Record(PrimaryKeyErrorCodeGroup, message, validateResult.Relation.SourceJoins);

                                    joinResultInValid = true;
                                }
                            }
                        }
                    }

                    if (!joinResultInValid)
                    {
                        // Even when no rule failed, a group of only tagged rows yields nothing;
                        // those rows fail through their format errors.
                        if (validateResult.Relation.SourceJoins.Count(t => t.Tag == null) == 1)
                        {
                            canImportResults.Add(validateResult);
                        }
                    }
                }
            }

            return canImportResults;
        }

        /// <summary>
        /// 验证通过的唯一数据的验证结果
        /// </summary>
        /// <returns></returns>
        private List<JoinUniqueKeysValidResult> GetCanImportUniqueKeysValidResults()
        {
            // Passing results are those with at most one source row and at most one stored match,
            // as reported by the result's own collection methods. Every other result is examined
            // below only to record messages and is not returned.
            var canImportResults = new List<JoinUniqueKeysValidResult>(this._joinUniqueKeysValidResults.Where(t => t.Value.GetSourceJoins().Count <= 1 && !(t.Value.GetMatchedJoins().Count > 1)).Select(t => t.Value).ToList());

            foreach (var kv in this._joinUniqueKeysValidResults.Where(t => t.Value.GetSourceJoins().Count > 1 || t.Value.GetMatchedJoins().Count > 1).ToList())
            {
                var sourceJoins = kv.Value.GetSourceJoins();

                var matchedJoins = kv.Value.GetMatchedJoins();

                //取得主键达到验证通过的匹配数据
                //一旦唯一验证失败，如果主键有匹配到数据的条目，这些匹配到的主键数据一定是导致唯一验证失败的数据
                var keyValue = this.GetJoinPrimaryKeyValue(kv.Key);
                // Stays null unless the row's key group matched exactly one stored record.
                CLEventUserJoin primaryKeyMatchedJoin = null;
                if (this._primaryKeyValidResults.ContainsKey(keyValue))
                {
                    var primaryKeyValidResult = this._primaryKeyValidResults[keyValue];
                    var primaryKeyMatchedJoins = primaryKeyValidResult.Relation.MatchedJoins;
                    if (primaryKeyMatchedJoins.Count == 1)
                    {
                        primaryKeyMatchedJoin = primaryKeyMatchedJoins[0];
                    }
                }

                foreach (var fieldValidResult in kv.Value.FieldValidResults)
                {
                    var errorCodeGroup = "UniqueKey_" + fieldValidResult.Key.DisplayName;

                    //重复原因1、表格中有重复的
                    if (sourceJoins.Count > 1)
                    {
                        //取得与自己相同的
                        var field = fieldValidResult.Key;

                        // Values here are compared as untrimmed text. The message lists the line
                        // numbers of all matching rows and is recorded on each of those rows.
                        var fieldValue = kv.Key.GetEventJoinFieldValue(field, true) + "";

                        var sameJoinsWithJoin = sourceJoins.Where(t => (t.GetEventJoinFieldValue(field, true) + "") == fieldValue).ToList();

                        if (sameJoinsWithJoin.Any(t => t.uuid != kv.Key.uuid))
                        {
                            var errorMesage = string.Format(SR.GetResource("字段【{0}】与原表格中其它行数据重复，行号:{1}"), fieldValidResult.Key.DisplayName, string.Join(",", sameJoinsWithJoin.OrderBy(t => t.ImportedLine).Select(t => t.ImportedLine.ToString()).ToArray()));

                            this._errorRecorder.Record(errorCodeGroup, errorMesage, sameJoinsWithJoin);
                        }
                    }

                    //重复原因2、和数据库已有数据产生冲突
                    if (matchedJoins.Count > 0)
                    {
                        //取得匹配的
                        var field = fieldValidResult.Key;

                        // A stored record conflicts only if it holds the same value and is not the
                        // one record the primary key matched.
                        var fieldValue = kv.Key.GetEventJoinFieldValue(field, true) + "";

                        var mathedJoinsWithJoin = matchedJoins.Where(t => (t.GetEventJoinFieldValue(field, true) + "") == fieldValue).ToList();

                        //和已有匹配到的主键不冲突的
                        if (mathedJoinsWithJoin.Any(t => primaryKeyMatchedJoin == null || primaryKeyMatchedJoin.uuid != t.uuid))
                        {
                            var errorMesage = string.Format(SR.GetResource("字段【{0}】与系统中其它数据重复，系统数据签到码:{1}"), fieldValidResult.Key.DisplayName, string.Join(",", mathedJoinsWithJoin.Select(t => t.SignInCode).Distinct().ToArray()));

                            // Conflicts with stored data are recorded on this row only, unlike the
                            // file duplicates above.
                            this._errorRecorder.Record(errorCodeGroup, errorMesage, new List<CLEventUserJoin> { kv.Key });
                        }
                    }
                }
            }

            return canImportResults;
        }

        /// <summary>
        /// Lists each row the recorder holds an entry for, in the recorder's order, and joins that
        /// row's messages with semicolons into ImportErrorMsg. A row with an empty message list is
        /// still listed, with its ImportErrorMsg left unchanged.
        /// </summary>
        private List<CLEventUserJoin> GetImportFailedJoins()
        {
            List<CLEventUserJoin> failedJoins = new List<CLEventUserJoin>();

            foreach (var kv in this._errorRecorder.GetJoinErrorMessageInfo())
            {
                var join = kv.Key;

                if (kv.Value != null && kv.Value.Any())
                {
                    join.ImportErrorMsg = string.Join(";", kv.Value.ToArray());
                }

                failedJoins.Add(join);
            }

            return failedJoins;
        }

        #endregion
    }
}

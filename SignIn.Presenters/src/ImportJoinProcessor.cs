/*
 * Reads a CSV or Excel sheet of attendee rows into CLEventUserJoin records, using the view's
 * mapping from column titles to fields, then sorts them into rows that can be imported, rows
 * rejected outright and groups of duplicates. StartProcess resets per-run state with InitData and
 * runs InnerProcess on a background worker. InnerProcess builds the rows, then checks e-mail
 * format, sign-in code, ID card number and mobile/name duplicates in that order, and finally marks
 * rows that update stored records. The working lists shrink as each check moves rows out;
 * _existingJoins caches stored records fetched on demand from the event service. GetProcessResult
 * packages the lists once the run has finished.
 */
using SignIn.Common;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Common.Enums;
using static SignIn.Common.Regexs;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;

namespace SignIn.Presenters
{
    /// <summary>
    /// Holds the state of one import run; a second run overwrites it through InitData, so results
    /// should be read with GetProcessResult before restarting.
    /// </summary>
    public class ImportJoinProcessor
    {
        /// <summary>
        /// Supplies CurrentEntity (source file, column titles, title-to-field mapping, event,
        /// category and ticket) and receives progress and error messages.
        /// </summary>
        protected IImportEventJoinView CurrentView { get; private set; }
        /// <summary>
        /// Event service used to look up stored records by mobile, sign-in code or ID card number,
        /// and to count the event's stored records.
        /// </summary>
        protected IEventJoinModel EventJoinInterface { get; private set; }

        /// <summary>
        /// Runs the import off the calling thread and invokes the completion callback that raises
        /// ProcessCompleted.
        /// </summary>
        private readonly BackWorkExecuter _processWorker;
        private readonly BackgroundWorker _loadExistingDataWorker = new BackgroundWorker();
        private bool _cancelLoadExistingData;
        private long _eventExistingJoinCount;
        /// <summary>
        /// Cache of records already stored for the event, filled by InitJoin (copies, de-duplicated
        /// by uuid) and by the sign-in code and ID card lookups (service results added as
        /// returned); ProcessAddOrUpdateStatus walks it at the end.
        /// </summary>
        private List<CLEventUserJoin> _existingJoins;
        /// <summary>
        /// Every row read from the file after InitJoin, kept whole so the result can show the full
        /// source.
        /// </summary>
        private IList<CLEventUserJoin> _sourceJoins;
        /// <summary>
        /// Working list: starts as a copy of _sourceJoins and loses each row that fails a check, so
        /// whatever remains can be imported.
        /// </summary>
        private List<CLEventUserJoin> _processJoins;
        /// <summary>
        /// Rows rejected for a bad e-mail, a repeated sign-in code or a repeated ID card number;
        /// stays null when the file produced no rows, which GetProcessResult replaces with an empty
        /// list.
        /// </summary>
        private IList<CLEventUserJoin> _mailErrorOrSignInCodeRepeatJoins;
        /// <summary>
        /// Duplicate groups keyed by RepeatType, built either from the GetGroupKey string or from
        /// the mobile alone; lookups construct new RepeatType values, so matches rest on how
        /// RepeatType compares.
        /// </summary>
        private IDictionary<RepeatType, IList<CLEventUserJoin>> _repeatJoins = new Dictionary<RepeatType, IList<CLEventUserJoin>>();
        /// <summary>
        /// These five flags record whether any mapped column targets the field; each check and the
        /// mobile lookups run only when its flag is set.
        /// </summary>
        private bool _hasMail;
        private bool _hasName;
        private bool _hasMobile;
        private bool _hasSignInCode;
        private bool _hasIdCardNo;
        /// <summary>
        /// Field names whose values are joined into the duplicate key: empty, ["Mobile"], or
        /// ["Mobile", "RealName"].
        /// </summary>
        private IList<string> _groupKeys;
        /// <summary>
        /// Values written to ImportErrorID on rows and RepeatTypeId on groups; 1 and 2 are also
        /// tested later to tell rows already marked as duplicates.
        /// </summary>
        public const int MobileRepeatedErrorId = 1;
        public const int MobileAndNameRepeatedErrorId = 2;
        public const int SignInCodeRepeatedErrorId = 3;
        public const int MailErrorId = 4;
        public const int IdCardNoRepeatErrorId = 5;

        /// <summary>
        /// Binds the processor to its view and creates the worker; a null view throws
        /// ArgumentNullException.
        /// </summary>
        public ImportJoinProcessor(IImportEventJoinView ownerView)
        {
            if (ownerView == null)
            {
                throw new ArgumentNullException("ownerView");
            }

            CurrentView = ownerView;
            EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _processWorker = new BackWorkExecuter(CurrentView);

            _loadExistingDataWorker.DoWork += (sender, args) =>
            {
                PreLoadExistingJoins();
            };
        }

        /// <summary>
        /// Must run before any row is built, because InitJoin reads the flags and _existingJoins.
        /// Example: a mapping with Mobile and RealName gives group keys Mobile then RealName;
        /// RealName without Mobile gives no keys.
        /// </summary>
        private void InitData()
        {
            _hasMail = CurrentView.CurrentEntity.MatchResult.Values.FirstOrDefault(t => t.FieldName == "Email") != null;
            _hasName = CurrentView.CurrentEntity.MatchResult.Values.FirstOrDefault(t => t.FieldName == "RealName") != null;
            _hasMobile = CurrentView.CurrentEntity.MatchResult.Values.FirstOrDefault(t => t.FieldName == "Mobile") != null;
            _hasSignInCode = CurrentView.CurrentEntity.MatchResult.Values.FirstOrDefault(t => t.FieldName == "SignInCode") != null;
            _hasIdCardNo = CurrentView.CurrentEntity.MatchResult.Values.FirstOrDefault(t => t.FieldName == "IdCardNo") != null;
            _groupKeys = new List<string>();
            // The name is only part of the key when a mobile column is mapped, since duplicate
            // grouping is driven by mobile.
            if (_hasMobile)
            {
                _groupKeys.Add("Mobile");
                if (_hasName)
                {
                    _groupKeys.Add("RealName");
                }
            }
            // Fresh lists here mean a failed file read leaves _sourceJoins empty rather than
            // holding a previous run's rows.
            _sourceJoins = new List<CLEventUserJoin>();
            _existingJoins = new List<CLEventUserJoin>();
            _processJoins = new List<CLEventUserJoin>();
            _repeatJoins = new Dictionary<RepeatType, IList<CLEventUserJoin>>();
        }

        /// <summary>
        /// Raised from the worker's completion callback once InnerProcess has returned.
        /// </summary>
        public event EventHandler ProcessCompleted;

        /// <summary>
        /// Guards against starting a second run while one is active; cleared in the finally block
        /// so a failed run does not block later ones.
        /// </summary>
        private bool _processing;

        /// <summary>
        /// Reading stops once this many blank rows have been seen; the counter is never reset, so
        /// two blank rows anywhere, not only adjacent, end the read and rows after the second are
        /// ignored.
        /// </summary>
        private const int MaxAllEmptyRowCount = 2;
        /// <summary>
        /// Returns at once if a run is in progress; otherwise resets state and queues the work.
        /// </summary>
        public void StartProcess()
        {
            if (_processing)
            {
                return;
            }
            _processing = true;

            InitData();

            _processWorker.Process(() =>
            {
                try
                {
                    InnerProcess(CurrentView.CurrentEntity.SourceFileName);
                }
                catch (IOException ex)
                {
                    // Only IOException is rewrapped with a message asking the user to close the
                    // file; any other exception leaves the worker unchanged.
                    Logger.Error(ex);
                    throw new Exception(SR.GetResource(@"读取文件失败，请检查文件是否已经打开，如果文件已经打开，请关闭文件！"), ex);
                }
                finally
                {
                    _processing = false;
                }
            }).Completed(() =>
            {
                if (ProcessCompleted != null)
                {
                    ProcessCompleted(this, new EventArgs());
                }
            }, true).Run();
        }

        /// <summary>
        /// Stages depend on earlier ones: e-mail and sign-in code checks always run, the ID card
        /// check only if they rejected nothing, and duplicate grouping, update marking and the
        /// test-event limit only if still nothing was rejected, so any rejected row leaves
        /// _repeatJoins empty.
        /// </summary>
        private void InnerProcess(string sourceFileName)
        {
            BuildImportJoins(sourceFileName);

            if (_sourceJoins != null && _sourceJoins.Any())
            {
                // A separate list, so removing rows from the working set leaves _sourceJoins
                // whole; the row objects themselves are shared, so error fields set later show in
                // both.
                _processJoins = _sourceJoins.ToList();
                _mailErrorOrSignInCodeRepeatJoins = new List<CLEventUserJoin>();

                ProcessMailErrorJoins();

                ProcessSignInCodeRepeat();

                if (!_mailErrorOrSignInCodeRepeatJoins.Any())
                {
                    ProcessIdCardNoRepeat();

                    if (!_mailErrorOrSignInCodeRepeatJoins.Any())
                    {
                        ProcessRepeatJoins();

                        ProcessAddOrUpdateStatus();
                        // Test events allow at most five rows in total. Example: 3 stored records
                        // plus 3 rows with no JoinId gives 6 and throws; rows that update stored
                        // records are not counted as new.
                        if (ApplicationFramework.CurrentEvent.IsTest)
                        {
                            if (_processJoins.Count > 5)
                            {
                                throw new SignInBaseException(SR.GetResource("测试会议最多可以导入5个参会者！"));
                            }

                            var noIdnewColl = _processJoins.Count(t => t.JoinId <= 0);
                            if (noIdnewColl > 0 && noIdnewColl + EventJoinInterface.GetCurrentEventJoinCount(ApplicationFramework.CurrentEvent.EventId) > 5)
                            {
                                throw new SignInBaseException(SR.GetResource("测试会议最多可以导入5个参会者！"));
                            }
                        }
                    }
                }

                // Final progress is only reported when the file produced rows.
                CurrentView.ShowProgress(100, "", true);
            }
        }

        /// <summary>
        /// Expects a finished run; CanImportJoins is a fresh copy, but RepeatJoins is the
        /// processor's own dictionary, so the sorting below also reorders _repeatJoins.
        /// </summary>
        public ImportProcessResult GetProcessResult()
        {
            var result = new ImportProcessResult
            {
                SourceFileName = CurrentView.CurrentEntity.SourceFileName,
                CanImportJoins = _processJoins.ToList(),
                ErrorJoins = _mailErrorOrSignInCodeRepeatJoins ?? new List<CLEventUserJoin>(),
                RepeatJoins = _repeatJoins,
                SourceJoins = _sourceJoins
            };
            if (result.RepeatJoins != null && result.RepeatJoins.Any())
            {
                // Iterates a copy of the pairs because the loop assigns new values back into the
                // same dictionary.
                foreach (var keyvalue in result.RepeatJoins.ToList())
                {
                    if (keyvalue.Value != null && keyvalue.Value.Any())
                    {
                        // Sorts each duplicate group by source line so the view lists them in file
                        // order.
                        result.RepeatJoins[keyvalue.Key] = keyvalue.Value.OrderBy(t => t.ImportedLine).ToList();
                    }
                }
            }

            return result;
        }
        private void PreLoadExistingJoins()
        { 
            _existingJoins = new List<CLEventUserJoin>();
        }

        /// <summary>
        /// Chooses the reader by extension, compared upper-cased with the FileType constants; an
        /// empty name or any other extension shows an error and leaves _sourceJoins as the empty
        /// list from InitData.
        /// </summary>
        private void BuildImportJoins(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                CurrentView.ShowError(SR.GetResource("文件名不能为空！"), "错误");
                return;
            }

            var fileExt = Path.GetExtension(fileName).ToUpper();

            if (fileExt == FileType.CsvFileExtensionUpper)
            {
                _sourceJoins = BuildImportJoinsFromCsv(fileName);
            }
            else if (fileExt == FileType.Excel2003FileExtensionUpper || fileExt == FileType.Excel2007FileExtensionUpper)
            {
                _sourceJoins = BuildImportJoinsFromExcel(fileName);
            }
            else
            {
                CurrentView.ShowError(SR.GetResource("无效的文件类型！"), "错误");
            }
        }

        /// <summary>
        /// Stamps event, category and ticket onto the row and defaults owner and user to the
        /// current user when not positive. When a mobile is mapped and present, and a stored record
        /// matches on mobile (plus name if a name is mapped), it instead returns a copy of that
        /// stored record with the row's mapped columns written over it, so the result carries the
        /// stored identity; the stamping above is not applied to that copy.
        /// </summary>
        private CLEventUserJoin InitJoin(CLEventUserJoin join)
        {
            if (join != null)
            {
                join.EventId = CurrentView.CurrentEntity.ObjectEvent.EventId;
                join.JoinCateId = CurrentView.CurrentEntity.JoinCate.CateId;
                join.JoinCateName = CurrentView.CurrentEntity.JoinCate.Name;
                join.TicketTitle = CurrentView.CurrentEntity.Ticket.Title;
                join.TicketId = CurrentView.CurrentEntity.Ticket.TicketId;
                join.TicketPrice = CurrentView.CurrentEntity.Ticket.Price;
                join.ScrmCompanyId = CurrentView.CurrentEntity.ObjectEvent.ScrmCompanyId;
                if (join.BelongsUserId <= 0)
                {
                    join.BelongsUserId = ApplicationFramework.CurrentUser.UserId;
                }

                if (join.UserId <= 0)
                {
                    join.UserId = ApplicationFramework.CurrentUser.UserId;
                }

                if (_hasMobile && !string.IsNullOrEmpty(join.Mobile))
                {
                    // A cached record with this mobile means the service is not queried again for
                    // it.
                    var key = _existingJoins.Where(t => t.Mobile == join.Mobile).ToList();
                    if (!key.Any())
                    {
                        key = EventJoinInterface.GetEventJoinsByMobile(ApplicationFramework.CurrentEvent.EventId, join.Mobile, false).ToList();
                        if (key.Any())
                        {
                            foreach (var k in key)
                            {
                                var existKeyId = k.uuid;
                                // Only records not yet cached by uuid are added, and as copies, so
                                // later edits to rows do not alter the cache.
                                if (!_existingJoins.Exists((t) => t.uuid == existKeyId))
                                {
                                    _existingJoins.Add(new CLEventUserJoin(k));
                                }
                            }
                        }
                    }

                    if (key.Any())
                    {
                        CLEventUserJoin existNewJoin = null;
                        if (_hasName)
                        {
                            // Names compare exactly, so a difference in case or spacing means no
                            // match.
                            existNewJoin = _existingJoins.FirstOrDefault(t => t.RealName == join.RealName && t.Mobile == join.Mobile);
                            if (existNewJoin != null)
                            {
                                // Works on a copy so the cached record keeps its stored values for
                                // the comparisons in ProcessAddOrUpdateStatus.
                                existNewJoin = new CLEventUserJoin(existNewJoin);
                            }
                        }
                        else
                        {
                            existNewJoin = _existingJoins.FirstOrDefault(t => t.Mobile == join.Mobile);
                            if (existNewJoin != null)
                            {
                                existNewJoin = new CLEventUserJoin(existNewJoin);
                            }
                        }
                        if (existNewJoin != null)
                        {
                            // Only mapped columns are copied across; fields with no mapped column
                            // keep the stored record's values.
                            foreach (var title in CurrentView.CurrentEntity.SourceTitles)
                            {
                                if (CurrentView.CurrentEntity.MatchResult.ContainsKey(title) && CurrentView.CurrentEntity.MatchResult[title] != null)
                                {
                                    existNewJoin.SetEventJoinFieldValue(CurrentView.CurrentEntity.MatchResult[title], join.GetEventJoinFieldValue(CurrentView.CurrentEntity.MatchResult[title], true));
                                }
                            }
                            // Keeps the source line so error messages still point at the file row.
                            existNewJoin.ImportedLine = join.ImportedLine;
                            return existNewJoin;
                        }
                    }
                }
            }
            return join;
        }

        /// <summary>
        /// Reads the file as GBK text; the first row is treated as the header and dropped. Each
        /// data row is set through the mapped field of its column, passed through InitJoin and
        /// appended.
        /// </summary>
        private IList<CLEventUserJoin> BuildImportJoinsFromCsv(string fileName)
        {
            var joins = new List<CLEventUserJoin>();

            using (var csv = new CSVReader(new StreamReader(fileName, Encoding.GetEncoding("gbk"))))
            {
                // This header row is overwritten by the first read inside the loop and never used.
                List<object> fields = csv.ReadRow();
                var importedRealRowCount = 0;
                var currentEmptyRowCount = 0;
                do
                {
                    // Counts every data row read, blank ones included; the same counter drives the
                    // progress text, the line number and the test limit.
                    importedRealRowCount++;
                    CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在读取第[{0}]条数据..."), importedRealRowCount), true);
                    //读取下一行
                    fields = csv.ReadRow();
                    if (fields != null && fields.Count > 0)
                    {
                        if (!IsEmptyRow(fields, CurrentView.CurrentEntity.SourceTitles.Count))
                        {
                            var join = new CLEventUserJoin { ImportedLine = importedRealRowCount + 1 };
                            for (int i = 0; i < fields.Count; i++)
                            {
                                // Cells beyond the known titles are ignored; rows shorter than the
                                // titles simply leave those fields unset.
                                if (i >= CurrentView.CurrentEntity.SourceTitles.Count)
                                {
                                    break;
                                }

                                if (CurrentView.CurrentEntity.MatchResult.ContainsKey(CurrentView.CurrentEntity.SourceTitles[i]) && CurrentView.CurrentEntity.MatchResult[CurrentView.CurrentEntity.SourceTitles[i]] != null)
                                {
                                    join.SetEventJoinFieldValue(CurrentView.CurrentEntity.MatchResult[CurrentView.CurrentEntity.SourceTitles[i]], fields[i]);
                                }
                            }
                            var newJoin = InitJoin(join);

                            joins.Add(newJoin);
                        }
                        else
                        {
                            currentEmptyRowCount++;
                            if (currentEmptyRowCount >= MaxAllEmptyRowCount)
                            {
                                break;
                            }
                        }

                        // On a test event the sixth data row read throws, even if some earlier
                        // rows were blank.
                        if (ApplicationFramework.CurrentEvent.IsTest && importedRealRowCount > 5)
                        {
                            throw new SignInBaseException(SR.GetResource("测试会议最多可以导入5个参会者！"));
                        }
                    }
                }
                while (fields != null && fields.Count > 0);
                CurrentView.ShowProgress(100, "", true);
            }

            return joins;
        }

        /// <summary>
        /// True when every cell up to the last title column is null or empty; cells past that
        /// column are not examined. Example: with 3 titles, ["", "", "", "x"] returns true at index
        /// 2. With no titles every cell is checked.
        /// </summary>
        private bool IsEmptyRow(List<object> row, int colCount)
        {
            for (int i = 0; i < row.Count; i++)
            {
                var cell = row[i];
                if (cell != null && !string.IsNullOrEmpty(cell.ToString()))
                {
                    return false;
                }

                if (i == colCount - 1)
                {
                    return true;
                }
            }
            return true;
        }



        /// <summary>
        /// Reads only the first sheet; the first row holds titles and data starts on the next row.
        /// The workbook is fully loaded before the stream closes, and WorkbookFactory detects the
        /// .xls or .xlsx format from the content.
        /// </summary>
        private IList<CLEventUserJoin> BuildImportJoinsFromExcel(string fileName)
        {
            var joins = new List<CLEventUserJoin>();

            IWorkbook book;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                book = WorkbookFactory.Create(fs);
            }
            var sheet = book.GetSheetAt(0);
            var firstRowNum = sheet.FirstRowNum;
            var lastRowNum = sheet.LastRowNum;

            // The test limit is checked on the row range before any reading, blank rows included.
            // Example: titles on index 0 and last row 5 passes; last row 6 throws.
            if (ApplicationFramework.CurrentEvent.IsTest && (lastRowNum - firstRowNum) > 5)
            {
                throw new SignInBaseException(SR.GetResource("测试会议最多可以导入5个参会者！"));
            }

            // A negative first row number skips reading, leaving the list empty.
            if (firstRowNum >= 0)
            {
                var currentEmptyRowCount = 0;
                for (int i = firstRowNum + 1; i <= lastRowNum; i++)
                {
                    CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在读取第[{0}]行数据..."), i), true);
                    var row = sheet.GetRow(i);
                    // Rows missing from the sheet are skipped without counting toward the
                    // blank-row limit; only present but blank rows count.
                    if (row != null)
                    {
                        if (!IsEmptyRow(row))
                        {
                            // Row index is zero-based, so adding 1 gives the row number shown in
                            // the spreadsheet.
                            var join = new CLEventUserJoin { ImportedLine = i + 1 };
                            // LastCellNum is one past the last cell index; missing cells come back
                            // null and read as "".
                            for (short j = 0; j < row.LastCellNum; j++)
                            {
                                try
                                {
                                    if (j >= CurrentView.CurrentEntity.SourceTitles.Count)
                                    {
                                        break;
                                    }

                                    var cell = row.GetCell(j);
                                    if (CurrentView.CurrentEntity.MatchResult.ContainsKey(CurrentView.CurrentEntity.SourceTitles[j]) && CurrentView.CurrentEntity.MatchResult[CurrentView.CurrentEntity.SourceTitles[j]] != null)
                                    {
                                        var field = CurrentView.CurrentEntity.MatchResult[CurrentView.CurrentEntity.SourceTitles[j]];
                                        var fieldValue = GetCellStringValue(cell, CurrentView.CurrentEntity.MatchResult[CurrentView.CurrentEntity.SourceTitles[j]]);
                                        join.SetEventJoinFieldValue(field, fieldValue);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Any cell failure aborts the whole read, with a message
                                    // giving 1-based row and column numbers.
                                    throw new SignInBaseException(string.Format(SR.GetResource("第[{0}]行中第[{1}]列数据读取失败，错误信息：{2}"), i + 1, j + 1, e.Message), e);
                                }
                            }
                            var newJoin = InitJoin(join);

                            joins.Add(newJoin);
                        }
                        else
                        {
                            currentEmptyRowCount++;
                            if (currentEmptyRowCount >= MaxAllEmptyRowCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return joins;
        }

        /// <summary>
        /// Examines only cells that physically exist in the row, reading them without a field so
        /// numbers come back plain.
        /// </summary>
        private bool IsEmptyRow(IRow row)
        {
            bool result = true;
            foreach (var cell in row.Cells)
            {

                if (!string.IsNullOrEmpty(GetCellStringValue(cell)))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Turns a cell into the text passed to SetEventJoinFieldValue; a null cell gives "".
        /// Numeric cells depend on the target field: Date fields give the date in the current
        /// culture's format, falling back to the number if the cell is not a date; Number and
        /// DigitalLetter give the raw number, for example 13800138000; other fields use the cell's
        /// own formatting, falling back to the raw number.
        /// </summary>
        private string GetCellStringValue(ICell cell, CLEventUserJoinField field = null)
        {
            if (cell == null)
            {
                return "";
            }
            switch (cell.CellType)
            {
                case CellType.Boolean: return cell.BooleanCellValue.ToString();
                case CellType.Numeric:
                    {
                        if (field != null)
                        {
                            if (field.FieldType == EventCustomFieldType.Date)
                            {
                                try
                                {
                                    var dateVal = cell.DateCellValue;
                                    return dateVal.ToString();
                                }
                                catch
                                {
                                    return cell.NumericCellValue.ToString();
                                }
                            }
                            else if (field.FieldType == EventCustomFieldType.Number || field.FieldType == EventCustomFieldType.DigitalLetter)
                            {
                                return cell.NumericCellValue.ToString();
                            }
                            else
                            {
                                try
                                {
                                    return cell.ToString();
                                }
                                catch (Exception)
                                {
                                    return cell.NumericCellValue.ToString();
                                }
                            }
                        }
                        // With no field (as from IsEmptyRow) a number is always read raw.
                        return cell.NumericCellValue.ToString();
                    }
                // Text cells are trimmed, so a cell holding only spaces counts as blank.
                case CellType.String: return cell.StringCellValue.Trim();
                // A formula cell reads as its computed value, as the shared Excel reader gives it.
                case CellType.Formula: return ExcelHelper.GetCellStringValue(cell);
                default: return cell.ToString();
            }
        }

        /// <summary>
        /// An empty address is not an error; only a non-empty one that fails EmailRegex is.
        /// </summary>
        private bool IsMailInvaild(string mail)
        {
            return !string.IsNullOrEmpty(mail) && !EmailRegex.IsMatch(mail);
        }

        private void ProcessMailErrorJoins()
        {
            if (_hasMail)
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在检测邮箱数据的正确性..."), true);

                // Removes in place while scanning; stepping i back means the row shifted into slot
                // i is still checked.
                for (int i = 0; i < _processJoins.Count; i++)
                {
                    var join = _processJoins[i];
                    if (IsMailInvaild(join.Email))
                    {
                        join.ImportErrorMsg = SR.GetResource("邮箱错误！");
                        join.ImportErrorID = MailErrorId;
                        _mailErrorOrSignInCodeRepeatJoins.Add(join);
                        _processJoins.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        private void ProcessSignInCodeRepeat()
        {
            if (_hasSignInCode)
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在检测检测签到码重复数据..."), true);

                var signInCodeGroup = new Dictionary<string, List<CLEventUserJoin>>();
                foreach (var join in _processJoins)
                {
                    if (!string.IsNullOrEmpty(join.SignInCode))
                    {
                        if (!signInCodeGroup.ContainsKey(join.SignInCode.ToUpper()))
                        {
                            signInCodeGroup.Add(join.SignInCode.ToUpper(), new List<CLEventUserJoin>());
                        }
                        signInCodeGroup[join.SignInCode.ToUpper()].Add(join);
                    }
                }
                var signInCodeGroupList=signInCodeGroup.ToList();
                for (int i = 0; i < signInCodeGroupList.Count; i++)
                {
                    CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在检测检测第{0}条签到码重复数据..."), i+1), true);
                    if (signInCodeGroupList[i].Value.Count > 1)
                    {
                        var join = signInCodeGroupList[i].Value[0];
                        _processJoins.Remove(join);
                        join.ImportErrorMsg = string.Format(SR.GetResource("签到码与第[{0}]行数据重复！"), signInCodeGroupList[i].Value[1].ImportedLine);
                        join.ImportErrorID = SignInCodeRepeatedErrorId;
                        _mailErrorOrSignInCodeRepeatJoins.Add(join);
                        for (int j = 1; j < signInCodeGroupList[i].Value.Count; j++)
                        {
                            var repeatJoin = signInCodeGroupList[i].Value[j];
                            _processJoins.Remove(repeatJoin);
                            repeatJoin.ImportErrorMsg = string.Format(SR.GetResource("签到码与第[{0}]行数据重复！"), join.ImportedLine);
                            repeatJoin.ImportErrorID = SignInCodeRepeatedErrorId;
                            _mailErrorOrSignInCodeRepeatJoins.Add(repeatJoin);
                        }
                    }
                    else if (signInCodeGroupList[i].Value.Count == 1)
                    {
                        var firstCGlist = signInCodeGroupList[i].Value[0];

                        // The key passed on is the upper-cased code, and the cache comparison in
                        // GetSignInCodeRepeatJoin is exact.
                        var existJoin = GetSignInCodeRepeatJoin(signInCodeGroupList[i].Key, firstCGlist.uuid);
                        if (existJoin != null && existJoin.JoinId != firstCGlist.JoinId)
                        {
                            _processJoins.Remove(firstCGlist);
                            firstCGlist.ImportErrorID = SignInCodeRepeatedErrorId;
                            firstCGlist.ImportErrorMsg = string.Format(SR.GetResource("签到码与系统已有数据重复，手机[{0}]！"), existJoin.Mobile);
                            _mailErrorOrSignInCodeRepeatJoins.Add(firstCGlist);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks in the cache first, and a cache hit is returned without checking uuid. Otherwise
        /// it asks the service, adds every result to the cache, and returns the first result whose
        /// uuid differs from the row's, or the first result when no uuid is given; null when
        /// nothing is found.
        /// </summary>
        private CLEventUserJoin GetSignInCodeRepeatJoin(string code, string uuid = "")
        {
            var existJoin = _existingJoins.FirstOrDefault(t => t.SignInCode == code);
            if (existJoin == null)
            {
                var iexist = EventJoinInterface.GetEventJoinBySignInCode(ApplicationFramework.CurrentEvent.EventId, code);
                if (iexist != null && iexist.Any())
                {
                    _existingJoins.AddRange(iexist);
                    existJoin = string.IsNullOrEmpty(uuid) ? iexist.FirstOrDefault() : iexist.FirstOrDefault(t => t.uuid != uuid);
                }
            }

            return existJoin;
        }

        /// <summary>
        /// Same procedure as the sign-in code check, for ID card numbers: upper-cased grouping, all
        /// rows in a repeated group rejected, and a lone number rejected only against a stored
        /// record with a different JoinId.
        /// </summary>
        private void ProcessIdCardNoRepeat()
        {
            if (_hasIdCardNo)
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在检测检测身份证号重复数据..."), true);

                var idCardNoGroup = new Dictionary<string, List<CLEventUserJoin>>();
                foreach (var join in _processJoins)
                {
                    if (!string.IsNullOrEmpty(join.IdCardNo))
                    {
                        if (!idCardNoGroup.ContainsKey(join.IdCardNo.ToUpper()))
                        {
                            idCardNoGroup.Add(join.IdCardNo.ToUpper(), new List<CLEventUserJoin>());
                        }
                        idCardNoGroup[join.IdCardNo.ToUpper()].Add(join);
                    }
                }
                var idCardNoGroupList=idCardNoGroup.ToList();
                for (int i = 0; i < idCardNoGroupList.Count; i++)
                {
                    CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在检测检测第{0}条身份证号重复数据..."), i+1), true);
                    if (idCardNoGroupList[i].Value.Count > 1)
                    {
                        var join = idCardNoGroupList[i].Value[0];
                        _processJoins.Remove(join);
                        join.ImportErrorMsg = string.Format(SR.GetResource("身份证号与第[{0}]行数据重复！"), idCardNoGroupList[i].Value[1].ImportedLine);
                        join.ImportErrorID = IdCardNoRepeatErrorId;
                        _mailErrorOrSignInCodeRepeatJoins.Add(join);
                        for (int j = 1; j < idCardNoGroupList[i].Value.Count; j++)
                        {
                            var repeatJoin = idCardNoGroupList[i].Value[j];
                            _processJoins.Remove(repeatJoin);
                            repeatJoin.ImportErrorMsg = string.Format(SR.GetResource("身份证号与第[{0}]行数据重复！"), join.ImportedLine);
                            repeatJoin.ImportErrorID = IdCardNoRepeatErrorId;
                            _mailErrorOrSignInCodeRepeatJoins.Add(repeatJoin);
                        }
                    }
                    else if (idCardNoGroupList[i].Value.Count == 1)
                    {
                        var firstCGlist = idCardNoGroupList[i].Value[0];

                        var existJoin = GetIdCardNoRepeatJoin(idCardNoGroupList[i].Key, firstCGlist.uuid);
                        if (existJoin != null && existJoin.JoinId != firstCGlist.JoinId)
                        {
                            _processJoins.Remove(firstCGlist);
                            firstCGlist.ImportErrorID = IdCardNoRepeatErrorId;
                            firstCGlist.ImportErrorMsg = string.Format(SR.GetResource("身份证号与系统已有数据重复，手机[{0}]！"), existJoin.Mobile);
                            _mailErrorOrSignInCodeRepeatJoins.Add(firstCGlist);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup order as GetSignInCodeRepeatJoin: cache first without uuid filtering, then
        /// the service, whose results are all cached.
        /// </summary>
        private CLEventUserJoin GetIdCardNoRepeatJoin(string idCardNo, string uuid)
        {
            var existJoin = _existingJoins.FirstOrDefault(t => t.IdCardNo == idCardNo);
            if (existJoin == null)
            {
                var iexist = EventJoinInterface.GetEventJoinsByIdCardNo(ApplicationFramework.CurrentEvent.EventId, idCardNo);
                if (iexist != null && iexist.Any())
                {
                    _existingJoins.AddRange(iexist);
                    existJoin = string.IsNullOrEmpty(uuid) ? iexist.FirstOrDefault() : iexist.FirstOrDefault(t => t.uuid != uuid);
                }
            }

            return existJoin;
        }

        /// <summary>
        /// Buckets the remaining rows by their GetGroupKey value; rows share a bucket only when
        /// their RepeatType keys compare equal.
        /// </summary>
        private IDictionary<RepeatType, IList<CLEventUserJoin>> GetJoinsGroup()
        {
            var group = new Dictionary<RepeatType, IList<CLEventUserJoin>>();
            if (_processJoins.Any())
            {
                foreach (var join in _processJoins)
                {
                    var key = GetGroupKey(join, _groupKeys);
                    if (!group.ContainsKey(key))
                    {
                        group.Add(key, new List<CLEventUserJoin>());
                    }
                    group[key].Add(join);
                }
            }

            return group;
        }

        /// <summary>
        /// Appends each key field's value followed by ";". Example: mobile 138 and name Li give
        /// "138;Li;". A value that comes back null or empty adds nothing, so rows with no mobile
        /// and no name share ";;".
        /// </summary>
        private RepeatType GetGroupKey(CLEventUserJoin join, IList<string> groupKeys)
        {
            var keyBuilder = new StringBuilder();
            if (join != null && groupKeys != null && groupKeys.Any())
            {
                foreach (var key in groupKeys)
                {
                    keyBuilder.Append(join.GetEventJoinFieldValue(key));
                    keyBuilder.Append(";");
                }
            }

            return new RepeatType{RepeatKey=keyBuilder.ToString()};
        }

        /// <summary>
        /// Runs only when a mobile is mapped. Step one rejects every bucket with more than one row.
        /// Step two, when a name is mapped, catches rows sharing a mobile with other rows under
        /// different names, or with a stored record under a different name. Example: A(138,Li),
        /// B(138,Li), C(138,Wang), D(139,Zhao): A and B get id 2, C joins them under mobile key 138
        /// with id 1, and D stays unless a stored 139 record has another name.
        /// </summary>
        private void ProcessRepeatJoins()
        {
            if (_hasMobile)
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在组织重复数据检测结构..."), true);

                var group = GetJoinsGroup();
                // Only buckets with more than one row become duplicate groups; single-row buckets
                // are reused below.
                _repeatJoins = group.Where(t => t.Value.Count > 1).ToDictionary(t => t.Key, t => t.Value);

                foreach (var repeatJoinPair in _repeatJoins)
                {
                    foreach (var join in repeatJoinPair.Value)
                    {
                        if (_hasMobile && _hasName)
                        {
                            join.ImportErrorID = MobileAndNameRepeatedErrorId;
                            join.ImportErrorMsg = SR.GetResource("手机+姓名重复");
                            // Marks the group key with the same id as its rows so the view can
                            // tell which kind of duplicate it holds.
                            repeatJoinPair.Key.RepeatTypeId = MobileAndNameRepeatedErrorId;
                        }
                        else
                        {
                            join.ImportErrorID = MobileRepeatedErrorId;
                            join.ImportErrorMsg = SR.GetResource("手机号重复");
                            repeatJoinPair.Key.RepeatTypeId = MobileRepeatedErrorId;
                        }
                    }
                }

                if (_hasName)
                {
                    // Candidates are single-row buckets with a mobile and not already marked, that
                    // is, rows whose mobile and name pair is unique in the file.
                    var phoneJoins = group.Values.Where(t => t.Count == 1 && !string.IsNullOrEmpty(t.First().Mobile) && t.First().ImportErrorID != MobileAndNameRepeatedErrorId && t.First().ImportErrorID != MobileRepeatedErrorId).Select(t => t.First()).ToList();

                    for (int i = 0; i < phoneJoins.Count; i++)
                    {
                        var join = phoneJoins[i];
                        CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在进行第[{0}]条重复数据检测..."), i + 1), true);
                        //重复情况
                        var repeatJoins = _processJoins.Where(t => t.Mobile == join.Mobile).ToList();
                        if (repeatJoins.Count > 1)
                        {
                            foreach (var repeatJoin in repeatJoins)
                            {
                                // Rows already marked keep their earlier id, so a mobile-and-name
                                // duplicate is not downgraded.
                                if (repeatJoin.ImportErrorID != MobileAndNameRepeatedErrorId && repeatJoin.ImportErrorID != MobileRepeatedErrorId)
                                {
                                    repeatJoin.ImportErrorID = MobileRepeatedErrorId;
                                    repeatJoin.ImportErrorMsg = SR.GetResource("手机号重复");
                                }
                            }

                            var repeatType = new RepeatType { RepeatKey = join.Mobile, RepeatTypeId = MobileRepeatedErrorId };
                            if (_repeatJoins.ContainsKey(repeatType))
                            {
                                var repeatTypeJoins = _repeatJoins[repeatType];

                                if (repeatTypeJoins != null)
                                {
                                    repeatJoins.AddRange(repeatTypeJoins);
                                    // Merging may bring in rows already present, so only the first
                                    // row per uuid is kept.
                                    repeatJoins = repeatJoins.GroupBy(t => t.uuid).ToList().Select(t => t.FirstOrDefault()).ToList();
                                }

                                _repeatJoins[repeatType] = repeatJoins;
                            }
                            else
                            {
                                _repeatJoins.Add(repeatType, repeatJoins);
                            }
                        }//非重复情况
                        else if (repeatJoins.Count == 1 && _existingJoins.Count(t => t.Mobile == join.Mobile && t.RealName != join.RealName) > 0)//检查姓名
                        {
                            join.ImportErrorID = MobileRepeatedErrorId;
                            join.ImportErrorMsg = SR.GetResource("手机号与系统已有数据重复");
                            var mobileJoins = new List<CLEventUserJoin> { join };
                            var repeatType = new RepeatType { RepeatKey = join.Mobile, RepeatTypeId = MobileRepeatedErrorId };
                            // If the mobile group exists and lacks this row, the row is appended
                            // to it; otherwise the group is set to just this row.
                            if (_repeatJoins.ContainsKey(repeatType))
                            {
                                var _repeatJoin = _repeatJoins[repeatType];
                                if (_repeatJoin != null && _repeatJoin.Count(t => t.uuid == join.uuid) < 1)
                                {
                                    _repeatJoin.Add(join);
                                    mobileJoins.AddRange(_repeatJoin);
                                }
                                else
                                {
                                    _repeatJoins[repeatType] = mobileJoins;
                                }
                            }
                            else
                            {
                                _repeatJoins.Add(repeatType, mobileJoins);
                            }
                        }
                    }
                }

                // Rebuilds the importable list from single-row buckets not marked above, dropping
                // every row placed in a duplicate group.
                _processJoins.Clear();
                foreach (var join in group.Values.Where(t => t.Count == 1).Select(t => t[0]))
                {
                    if (join.ImportErrorID != MobileAndNameRepeatedErrorId && join.ImportErrorID != MobileRepeatedErrorId)
                    {
                        _processJoins.Add(join);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only after ProcessRepeatJoins, and for each cached stored record marks the matching
        /// import rows as updates. It first looks among importable rows by mobile, plus name when
        /// mapped; only if none matches does it search the duplicate groups, by group key and by
        /// mobile with the same name. A matched row with no JoinId takes the stored JoinId, uuid,
        /// LocalId, __v and Status so the import updates rather than inserts.
        /// </summary>
        private void ProcessAddOrUpdateStatus()
        {
            if (_existingJoins.Any() )
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在对比新旧数据..."), true);
                var count = 0;
                foreach (var join in _existingJoins)
                {
                    count++;
                    CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在进行第[{0}]条新旧数据对比..."), count), true);
                    CLEventUserJoin key = null;

                    if (_processJoins.Any())
                    {
                        if (_hasMobile && _hasName)
                        {
                            // Formatting through "{0}" turns null into "", so a null and an empty
                            // value count as equal.
                            key = _processJoins.FirstOrDefault(t => string.Format("{0}", t.RealName) == string.Format("{0}", join.RealName) && string.Format("{0}", t.Mobile) == string.Format("{0}", join.Mobile));
                        }
                        else if (_hasMobile)
                        {
                            key = _processJoins.FirstOrDefault(t => string.Format("{0}", t.Mobile) == string.Format("{0}", join.Mobile));
                        }

                        if (key != null)
                        {
                            key.IsUpdateImport = true;
                            if (key.JoinId <= 0)
                            {
                                key.JoinId = join.JoinId;
                                key.uuid = join.uuid;
                                key.LocalId = join.LocalId;
                                key.__v = join.__v;
                                key.Status = join.Status;
                            }
                        }
                    }

                    if (key == null && _repeatJoins.Any())
                    {
                        // Rebuilds the stored record's group key so it can find a group of
                        // duplicate rows with the same mobile and name.
                        var groupKeys = GetGroupKey(join, _groupKeys);
                        if (_repeatJoins.ContainsKey(groupKeys))
                        {
                            foreach (var repeatJoin in _repeatJoins[groupKeys])
                            {
                                repeatJoin.IsUpdateImport = true;
                                if (repeatJoin.JoinId <= 0)
                                {
                                    repeatJoin.JoinId = join.JoinId;
                                    repeatJoin.uuid = join.uuid;
                                    repeatJoin.LocalId = join.LocalId;
                                    repeatJoin.__v = join.__v;
                                    repeatJoin.Status = join.Status;
                                }
                            }
                        }

                        // Mobile-only groups are also checked, but here only rows whose name
                        // equals the stored record's name become updates.
                        var mobileKey = new RepeatType { RepeatKey = join.Mobile, RepeatTypeId = MobileRepeatedErrorId };
                        if (_repeatJoins.ContainsKey(mobileKey))
                        {
                            foreach (var repeatJoin in _repeatJoins[mobileKey])
                            {
                                if (repeatJoin.RealName == join.RealName)
                                {
                                    repeatJoin.IsUpdateImport = true;
                                    if (repeatJoin.JoinId <= 0)
                                    {
                                        repeatJoin.JoinId = join.JoinId;
                                        repeatJoin.uuid = join.uuid;
                                        repeatJoin.LocalId = join.LocalId;
                                        repeatJoin.__v = join.__v;
                                        repeatJoin.Status = join.Status;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

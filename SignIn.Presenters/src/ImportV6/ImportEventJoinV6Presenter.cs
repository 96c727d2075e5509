/*
 * Drives a multi-step attendee import for the current event. It checks a chosen CSV or Excel file,
 * maps the header row to column relations and, in multi-ticket mode, checks each row's cate and
 * ticket values. It then loads the rows into a DataTable on the ImportJoinLog that the view holds.
 * Later steps add missing event fields, back up existing joins while validating rows on a parallel
 * task, and submit the import, polling the server state once a second before re-downloading the
 * join list. Each long step runs inside WorkExecuter.Process with ShowProgress updates, and its
 * Completed callback reports errors or raises one of the presenter's events. DoInitView must
 * create the log before any other call, because every step reads it through CurrentEntity.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using Constants = SignIn.Framework.Constants;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.ImportV6.Readers;
using SignIn.Presenters.Monitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using HYEnum = SignIn.Common.Enums.HYEnum;
using NPOI.SS.UserModel;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.ImportV6
{
    /// <summary>
    /// The base class is typed on ImportJoinLog, and CurrentModel is the import log model passed in
    /// by the constructor; the import steps cast it back to IImportJoinLogModel to reach the
    /// asynchronous import calls.
    /// </summary>
    public class ImportEventJoinV6Presenter : AbstractPresenterBase<ImportJoinLog>
    {
        #region Construct

        /// <summary>
        /// Both business interfaces are resolved through BusinessInterfaceVisitor: the import log
        /// model goes to the base as CurrentModel, and the join model is kept for the backup step.
        /// </summary>
        public ImportEventJoinV6Presenter(IImportJoinViewV6 view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IImportJoinLogModel>())
        {
            this.EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        /// <summary>
        /// Used only for BackupEventJoins; RefreshEventJoins resolves its own IEventJoinModel each
        /// time it runs rather than reading this property.
        /// </summary>
        protected IEventJoinModel EventJoinInterface { get; private set; }

        /// <summary>
        /// The cast runs on every access, so a view that does not implement IImportJoinViewV6 fails
        /// here with an InvalidCastException rather than at construction.
        /// </summary>
        protected IImportJoinViewV6 ImportView
        {
            get { return (IImportJoinViewV6)this.CurrentView; }
        }

        #endregion

        /// <summary>
        /// Builds a fresh log for the current event, device and user with these defaults: no
        /// backup, the unique system field check on, and UpdateJoinInfo mode. It then hands the log
        /// to the view, which owns it from then on, so edits made on the view and the presenter's
        /// steps act on the same object.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            var entity = this.CurrentModel.Create();
            entity.ObjectEvent = ApplicationFramework.CurrentEvent;
            entity.IsBackupJoins = false;
            entity.EnableUniqueSystemFieldsVaildate = true;
            entity.ImportMode = ImportMode.UpdateJoinInfo;
            entity.EventId = ApplicationFramework.CurrentEvent.EventId;
            entity.DeviceCode = ApplicationFramework.CurrentDevice.DeviceCode;
            entity.UserAccount = ApplicationFramework.CurrentUser.LoginId;

            this.ImportView.CurrentEntity = entity;
        }

        /// <summary>
        /// There is no backing field: whatever entity the view currently holds is what every later
        /// step reads and writes, so replacing the view's entity redirects all of them.
        /// </summary>
        protected ImportJoinLog CurrentEntity
        {
            get { return this.ImportView.CurrentEntity; }
        }

        #region 检查数据并读取数据

        /// <summary>
        /// errMessages is assigned inside the worker body and read in the Completed callback. It
        /// stays null if Process fails before CheckSourceFile returns, which is why Completed tests
        /// for null before Any.
        /// </summary>
        public void CheckTitleAndReadData()
        {
            List<string> errMessages = null;

            WorkExecuter
                .Process(() =>
                {
                    ShowProgress(5, SR.GetResource("正在检查文件..."));

                    // A missing or unselected file does not stop the flow here; header reading
                    // still runs afterwards, and its own failure is caught and appended as a
                    // further message.
                    errMessages = this.CheckSourceFile();

                    ShowProgress(10, SR.GetResource("正在读取标题信息..."));

                    List<ImportFileTitle2JoinFieldRelation> relations;
                    var titleCheckErrMessages = this.CheckTitleAndBuild2FieldRelations(out relations);
                    errMessages.AddRange(titleCheckErrMessages);

                    // The relations are stored even when empty. CheckTitleAndBuild2FieldRelations
                    // clears them whenever any header error was found, and the FieldRelations.Any
                    // test below relies on that to skip the ticket checks for a bad header.
                    this.CurrentEntity.FieldRelations = relations;

                    //通道票种验证
                    if (this.CurrentEntity.IsMultipleTicketImport && this.CurrentEntity.FieldRelations.Any())
                    {
                        ShowProgress(20, SR.GetResource("正在验证通道、票种数据..."));

                        // With one cate on the event, the cate column is optional and every row's
                        // ticket is looked up in that single cate. With two or more cates, a
                        // missing cate column also turns off the ticket check, since no row would
                        // have a cate to look its ticket up in.
                        bool validateCate = this.CurrentEntity.ObjectEvent.JoinCates.Count > 1;
                        bool validateTicket = true;

                        if (validateCate)
                        {
                            if (this.CurrentEntity.FieldRelations.All(t => t.ColTitle != "通道"))
                            {
                                errMessages.Add(string.Format(SR.GetResource("表格不存在【{0}】列！"), "通道"));
                                validateTicket = false;
                            }
                        }
                        // In multi-ticket mode the ticket column is required whatever the cate
                        // count, so a file lacking it gets this message even on a single-cate
                        // event.
                        if (this.CurrentEntity.FieldRelations.All(t => t.ColTitle != "票种"))
                        {
                            errMessages.Add(string.Format(SR.GetResource("表格不存在【{0}】列！"), "票种"));
                            validateTicket = false;
                        }
                        if (validateTicket)
                        {
                            var errs = ValidateTicket(validateCate);

                            errMessages.AddRange(errs);
                        }
                    }

                    // File info and row data are read only when every check passed. A failed check
                    // leaves SourceData and the stored file info from any earlier run unchanged.
                    if (!errMessages.Any())
                    {
                        ShowProgress(30, SR.GetResource("正在读取文件信息..."));

                        this.ReadFileInfo();

                        ShowProgress(40, SR.GetResource("正在读取文件数据..."));

                        this.ReadData();
                    }

                    ShowProgress(100);

                })
                .Completed(() =>
                {
                    // Any collected message, from the file check, the headers or the per-row
                    // ticket checks, keeps the wizard on the current step; only an empty list
                    // advances it.
                    if (errMessages != null && errMessages.Any())
                    {
                        this.ImportView.ShowSourceFileErrorMessage(errMessages);
                    }
                    else
                    {
                        this.ImportView.ToNextStep();
                    }
                }, true)
                .Run();
        }

        /// <summary>
        /// Returns at most one message, for an empty name or for a path that no longer exists. An
        /// empty list means only that the file exists, not that it can be opened or parsed.
        /// </summary>
        private List<string> CheckSourceFile()
        {
            var errMessages = new List<string>();

            var fileName = this.CurrentEntity.SourceFileName;

            if (string.IsNullOrEmpty(fileName))
            {
                errMessages.Add(SR.GetResource("请先选择要导入的文件！"));
                return errMessages;
            }

            if (!File.Exists(fileName))
            {
                errMessages.Add(SR.GetResource("请确认要导入的文件是否存在，文件可能已经被删除了！"));
                return errMessages;
            }

            return errMessages;
        }

        /// <summary>
        /// Reads the header row and turns read exceptions into user messages instead of letting
        /// them escape. It then validates each title and adds one relation, with IsImport set, for
        /// each valid and distinct column. relations is never null on return, but it is emptied
        /// whenever any error was collected, so callers can treat a non-empty list as a valid
        /// header.
        /// </summary>
        private List<string> CheckTitleAndBuild2FieldRelations(out List<ImportFileTitle2JoinFieldRelation> relations)
        {
            var errors = new List<string>();

            var fileName = this.CurrentEntity.SourceFileName;

            relations = new List<ImportFileTitle2JoinFieldRelation>();

            IDictionary<int, object> titles = null;
            var sheetName = "";
            // The extension is taken before the try block because only the UriFormatException
            // branch needs it, to suggest saving a 2007-format workbook as an .xls file.
            var extenson = Path.GetExtension(fileName).ToUpper();
            try
            {
                titles = this.ReadTitles(fileName, out sheetName);
            }
            catch (OutOfMemoryException exo)
            {
                Logger.Error(exo);
                errors.Add(SR.GetResource("读取文件失败，文件过大或者文件行过多，请检查文件！"));
                return errors;
            }
            catch (IOException ex)
            {
                errors.Add(SR.GetResource("读取文件失败，请检查文件是否已经打开，如果文件已经打开，请关闭文件！"));
                Logger.Error(ex);
                return errors;
            }catch(UriFormatException ex){
                Logger.Error(ex);
                if (extenson == Constants.FileType.Excel2007FileExtensionUpper)
                {
                    errors.Add(SR.GetResource("文件读取错误，文件中可能包含无效的链接！您可以尝试将文件另存为低版本的Excel文件(扩展名为.xls)"));
                }
                else
                {
                    errors.Add(SR.GetResource("文件读取错误，文件中可能包含无效的链接！"));
                }
                return errors;
            }
            catch (Exception ex)
            {
                // For a wrapped exception the inner message is shown instead of the outer one, and
                // a wrapped OutOfMemoryException gets the same file-size message as a direct one.
                if (ex.InnerException != null)
                {
                    Logger.Error(ex);
                    if (ex.InnerException is OutOfMemoryException)
                    {
                        errors.Add(SR.GetResource("读取文件失败，文件过大或者文件行过多，请检查文件！"));
                    }
                    else
                    {
                        errors.Add(ex.InnerException.Message);
                    }
                }
                else
                {
                    Logger.Error(ex);
                    errors.Add(ex.Message);
                }
                return errors;
            }

            // sheetName is filled only by the Excel reader, so the hint naming the first sheet
            // appears only for workbooks; a CSV file gets the plain message.
            if (titles == null || titles.Count <= 0)
            {
                var errMsg = string.IsNullOrEmpty(sheetName) ? SR.GetResource("文件中没有内容，或者第一行没有包含标题！") : string.Format(SR.GetResource("文件中没有内容，或者第一行没有包含标题！\r\n\r\n注意：当前读取到的第一个Sheet名称为【{0}】"), sheetName);
                errors.Add(errMsg);
                return errors;
            }

            ShowProgress(50, SR.GetResource("正在检测标题信息..."));

            // Keys are zero-based column positions in the file and are kept as they are, including
            // gaps left by skipped empty columns. Messages add one, so key 0 is reported as column
            // 1.
            foreach (var pair in titles)
            {
                if (pair.Value == null || string.IsNullOrEmpty(pair.Value.ToString()))
                {
                    errors.Add(string.Format(SR.GetResource("第{0}列标题无效！"), (pair.Key + 1)));
                }
                else if (this.VerifyCellTitleHasIllegalChar(pair.Value.ToString()))
                {
                    errors.Add(string.Format(SR.GetResource("第{0}列标题无效，标题名称不能包含'<','>'字符，并且不能以'.'开头和结尾！"), (pair.Key + 1)));
                }
                else
                {
                    // The title is trimmed, and the EnterNewLine sequence, then the Enter char,
                    // then the NewLine sequence are replaced by spaces before the duplicate test.
                    // Two headers that differ only in those characters therefore count as
                    // duplicates.
                    string title = pair.Value.ToString().Trim().Replace(Constants.KeyChars.EnterNewLine, " ").Replace(Constants.KeyChars.Enter, ' ').Replace(Constants.KeyChars.NewLine, " ");
                    // The duplicate message cites the earlier column that first used the title,
                    // found through its stored ColIndex; the later column is not added.
                    if (relations.Any(t => t.ColTitle == title))
                    {
                        errors.Add(string.Format(SR.GetResource("第{0}列标题与第{1}列标题重复，重复名称[{2}]！"),
                            (pair.Key + 1), (relations.First(t => t.ColTitle == title).ColIndex + 1), title));
                    }
                    else
                    {
                        relations.Add(new ImportFileTitle2JoinFieldRelation
                        {
                            ColTitle = title,
                            ColIndex = pair.Key,
                            IsImport = true
                        });
                    }
                }

                // The progress bar sweeps from 50 towards 90 by column key. For example, key 5 out
                // of 10 titles gives 50 + 5/10 × 40 = 70.
                ShowProgress(50 + (int)((float)pair.Key / titles.Count * 40), SR.GetResource("正在检测标题信息..."));
            }

            if (errors.Any())
            {
                // Emptying the list on any error keeps a partial mapping from ever reaching
                // FieldRelations, where ReadData would build columns from it.
                relations.Clear();
            }

            return errors;
        }

        /// <summary>
        /// Returns true for a title that contains '&lt;' or '&gt;' or that starts or ends with '.'.
        /// Null, empty or whitespace-only input returns false, so such titles are left to the other
        /// checks in the caller.
        /// </summary>
        private bool VerifyCellTitleHasIllegalChar(string title)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                if (title.Contains("<") || title.Contains(">") || title.StartsWith(".") || title.EndsWith("."))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Captures the creation time, last write time, size in whole kilobytes and MD5 hash onto
        /// the log. The size uses integer division, so 1,500 bytes is stored as 1. Any failure is
        /// logged and swallowed, leaving the previous values, which ReloadFileData later compares
        /// against.
        /// </summary>
        private void ReadFileInfo()
        {
            try
            {
                ShowProgress(30, SR.GetResource("正在读取文件信息..."));
                //读取文件信息
                var fileInfo = new FileInfo(this.CurrentEntity.SourceFileName);
                this.CurrentEntity.FileCreateTime = fileInfo.CreationTime;
                this.CurrentEntity.FileLastWriteTime = fileInfo.LastWriteTime;
                this.CurrentEntity.FileSize = fileInfo.Length / 1024;
                this.CurrentEntity.FileMd5 = Security.GetFileMd5Hash(this.CurrentEntity.SourceFileName);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Builds an empty table with one column per relation, in relation order and named by
        /// title. The table is attached to SourceData before the factory call because the factory
        /// receives the whole entity. The reader's progress is forwarded to the view, with a null
        /// UserState shown as an empty string.
        /// </summary>
        private void ReadData()
        {
            if (this.CurrentEntity.FieldRelations.Any())
            {
                var dt = new DataTable();

                foreach (var relation in this.CurrentEntity.FieldRelations)
                {
                    dt.Columns.Add(relation.ColTitle);
                }

                this.CurrentEntity.SourceData = dt;

                var reader = DataTableReaderFactory.GetDataTableReader(this.CurrentEntity);
                reader.ProgressChanged += (sender, e) =>
                {
                    this.ShowProgress(e.ProgressPercentage, e.UserState + "");
                };
                reader.ReadToSourceTable();
            }
        }

        /// <summary>
        /// Chooses the header reader by the upper-cased extension; any other extension throws
        /// NotSupportedException. The general handler in CheckTitleAndBuild2FieldRelations catches
        /// that and shows its message.
        /// </summary>
        private IDictionary<int, object> ReadTitles(string fileName, out string sheetName)
        {
            sheetName = "";
            //文件类型
            var extensonUpper = (Path.GetExtension(fileName) ?? "").ToUpper();

            //CSV文件
            if (extensonUpper == Constants.FileType.CsvFileExtensionUpper)
            {
                return this.ReadCsvTitles(fileName);
            }

            //Excel
            if (extensonUpper == Constants.FileType.Excel2003FileExtensionUpper || extensonUpper == Constants.FileType.Excel2007FileExtensionUpper)
            {
                return this.ReadExcelTitles(fileName, out sheetName);
            }

            throw new NotSupportedException(SR.GetResource("不支持的文件类型！"));
        }

        /// <summary>
        /// Reads only the first CSV row. Empty cells are skipped but counted, a non-empty cell
        /// resets the count, and reaching ImportSourceFileDefaultMaxEmptyColumnCount consecutive
        /// empties ends the scan. With a limit of 3, the cells A, "", B, "", "", "", C yield keys 0
        /// and 2, and C is never reached.
        /// </summary>
        private IDictionary<int, object> ReadCsvTitles(string fileName)
        {
            var dict = new Dictionary<int, object>();

            int emptyCount = 0;

            // The encoding is taken from the file here. ValidateTicket opens the same file the same way.
            using (var reader = new CSVReader(new StreamReader(fileName, FileHelper.GetFileEncodeType(fileName))))
            {
                var row = reader.ReadRow();

                for (int i = 0; i < row.Count; i++)
                {
                    var value = row[i];

                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        emptyCount++;

                        if (emptyCount < Builtin.DefaultValueConstants.ImportSourceFileDefaultMaxEmptyColumnCount)
                        {
                            continue;
                        }

                        break;
                    }

                    emptyCount = 0;

                    dict.Add(i, row[i]);
                }
            }

            return dict;
        }

        /// <summary>
        /// Loads the whole workbook from a read-only stream and reads the first physical row of the
        /// first sheet. It applies the same consecutive-empty-column cutoff as the CSV reader,
        /// taking each cell's text from ToString.
        /// </summary>
        private IDictionary<int, object> ReadExcelTitles(string fileName, out string sheetName)
        {
            var dict = new Dictionary<int, object>();
            int emptyCount = 0;

            IWorkbook wk;

            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                wk = WorkbookFactory.Create(fs);
                fs.Dispose();
            }

            var sheet = wk.GetSheetAt(0);
            sheetName = sheet.SheetName;

            // FirstRowNum is the first row that exists in the sheet, not necessarily row 0, so a
            // header placed lower down is still found; ValidateExcelTicket starts its data rows
            // just after it.
            var rowIndex = sheet.FirstRowNum;

            if (rowIndex >= 0)
            {
                var row = sheet.GetRow(rowIndex);

                if (row != null)
                {
                    // LastCellNum is one past the last cell, hence the strict comparison. Cells
                    // before FirstCellNum are never visited, so keys start at that position.
                    for (int i = row.FirstCellNum; i < row.LastCellNum; i++)
                    {
                        var cell = row.GetCell(i);
                        if (cell == null || string.IsNullOrEmpty(cell.ToString()))
                        {
                            emptyCount++;
                            if (emptyCount < Builtin.DefaultValueConstants.ImportSourceFileDefaultMaxEmptyColumnCount)
                            {
                                continue;
                            }

                            break;
                        }

                        emptyCount = 0;

                        dict.Add(i, cell.ToString());
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Reopens the source file separately from the header read and runs the per-row checks for
        /// its format. Extensions other than CSV and Excel produce no errors here, since ReadTitles
        /// has already rejected them.
        /// </summary>
        private List<string> ValidateTicket(bool validateCate = true)
        {
            var errs = new List<string>();

            var fileName = this.CurrentEntity.SourceFileName;
            //文件类型
            var extensonUpper = (Path.GetExtension(fileName) ?? "").ToUpper();

            //CSV文件
            if (extensonUpper == Constants.FileType.CsvFileExtensionUpper)
            {
                using (var reader = new CSVReader(new StreamReader(fileName, FileHelper.GetFileEncodeType(fileName))))
                {
                    return this.ValidateCsvTicket(reader, validateCate);
                }
            }

            //Excel
            if (extensonUpper == Constants.FileType.Excel2003FileExtensionUpper || extensonUpper == Constants.FileType.Excel2007FileExtensionUpper)
            {
                IWorkbook wk;

                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    wk = WorkbookFactory.Create(fs);
                    fs.Dispose();
                }

                // Only the first sheet is checked, matching the sheet the headers were read from.
                var sheet = wk.GetSheetAt(0);

                return this.ValidateExcelTicket(sheet, validateCate);
            }

            return errs;
        }

        /// <summary>
        /// Walks every row after the header up to LastRowNum and skips row numbers with no row
        /// object. Rows that exist but are blank are still checked, unlike in the CSV check. Errors
        /// are collected rather than thrown, so one pass reports every bad row. Rows are reported
        /// one-based, so rowIndex 4 appears as row 5.
        /// </summary>
        private List<string> ValidateExcelTicket(ISheet sheet, bool validateCate)
        {
            var errs = new List<string>();

            var firstRowIndex = sheet.FirstRowNum;
            var lastRowIndex = sheet.LastRowNum;

            var cateRelation = this.CurrentEntity.FieldRelations.FirstOrDefault(t => t.ColTitle == "通道");
            var ticketRelation = this.CurrentEntity.FieldRelations.FirstOrDefault(t => t.ColTitle == "票种");

            for (int rowIndex = firstRowIndex + 1; rowIndex <= lastRowIndex; rowIndex++)
            {
                var row = sheet.GetRow(rowIndex);

                if (row != null)
                {
                    //检查通道无效性

                    var cateName = "";
                    HYJoinCate usedCate = null;

                    if (validateCate)
                    {
                        if (cateRelation != null)
                        {
                            var cell = row.GetCell(cateRelation.ColIndex);

                            if (cell != null)
                            {
                                // The cate cell text is trimmed and must equal a cate Name
                                // exactly. A missing cell leaves cateName empty, which selects the
                                // empty-data wording below.
                                cateName = string.Format("{0}", cell.GetCellStringValue()).Trim();
                                usedCate = this.CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == cateName);
                            }
                        }

                        if (usedCate == null)
                        {
                            var msg = string.IsNullOrEmpty(cateName) ? "数据为空" : string.Format(SR.GetResource("[{0}]在本会议不存在"), cateName);
                            errs.Add(string.Format("表格中第[{0}]行第[{1}]列的{2}{3}！", rowIndex + 1, cateRelation.ColIndex + 1, SR.GetResource("通道"), msg));
                        }
                        else if (ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates().All(t => t.CateId != usedCate.CateId))
                        {
                            var msg = string.Format(SR.GetResource("没有此通道[{0}]的导入权限！"), cateName);
                            errs.Add(string.Format("表格中第[{0}]行第[{1}]列的{2}{3}！", rowIndex + 1, cateRelation.ColIndex + 1, SR.GetResource("通道"), msg));
                        }
                    }
                    else
                    {
                        // A single-cate event uses its first cate for every row; if the event has
                        // no cates, usedCate stays null and the ticket check below is skipped.
                        usedCate = this.CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault();
                    }

                    //检查票种无效性
                    if (ticketRelation != null && usedCate != null)
                    {
                        var cell = row.GetCell(ticketRelation.ColIndex);
                        string ticketTitle = "";

                        var ticketExists = false;
                        if (cell != null)
                        {
                            ticketTitle = string.Format("{0}", cell.GetCellStringValue()).Trim();

                            ticketExists = usedCate.Tickets.Any(t => t.Title == ticketTitle);
                        }

                        if (!ticketExists)
                        {
                            var msg = string.IsNullOrEmpty(ticketTitle) ? SR.GetResource("数据为空") : string.Format(SR.GetResource("在通道【{0}】中不存在"), usedCate.Name);
                            errs.Add(string.Format(SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"),
                                rowIndex + 1, ticketRelation.ColIndex + 1, SR.GetResource("票种"), msg));
                        }
                    }
                }
            }

            return errs;
        }

        /// <summary>
        /// The first ReadRow consumes the header, and rowIndex counts file rows from 1, so the
        /// first data row is reported as row 2. The loop ends at a null or zero-length row, or
        /// after ImportSourceFileDefaultMaxEmptyRowCount consecutive rows that IsEmptyRow reports
        /// as empty. Errors accumulate across all checked rows.
        /// </summary>
        private List<string> ValidateCsvTicket(CSVReader reader, bool validateCate)
        {
            var errs = new List<string>();

            var emptyCount = 0;
            var row = reader.ReadRow();

            var rowIndex = 1;
            var cateRelation = this.CurrentEntity.FieldRelations.FirstOrDefault(t => t.ColTitle == "通道");
            var ticketRelation = this.CurrentEntity.FieldRelations.FirstOrDefault(t => t.ColTitle == "票种");

            while (true)
            {
                row = reader.ReadRow();
                rowIndex++;

                if (row == null || row.Count <= 0)
                {
                    break;
                }

                if (!this.IsEmptyRow(row, this.CurrentEntity.FieldRelations))
                {
                    emptyCount = 0;
                    HYJoinCate usedCate = null;

                    if (validateCate)
                    {
                        //检查通道无效性
                        var cateName = "";
                        // A cate index beyond the row's length is treated like an empty cell,
                        // giving the empty-data message instead of an index error.
                        if (cateRelation != null && cateRelation.ColIndex < row.Count)
                        {
                            object cateCell = row[cateRelation.ColIndex];
                            if (cateCell != null && !string.IsNullOrEmpty(cateCell.ToString()))
                            {
                                cateName = string.Format("{0}", cateCell).Trim();
                                usedCate = this.CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == cateCell.ToString());
                            }
                        }

                        if (usedCate == null)
                        {
                            var msg = string.IsNullOrEmpty(cateName) ? SR.GetResource("数据为空") : string.Format(SR.GetResource("[{0}]在本会议不存在"), cateName);
                            errs.Add(string.Format(SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"), rowIndex, cateRelation.ColIndex + 1, SR.GetResource("通道"), msg));
                        }
                        else if (ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates().All(t => t.CateId != usedCate.CateId))
                        {
                            var msg = string.Format(SR.GetResource("没有此通道[{0}]的导入权限！"), cateName);
                            errs.Add(string.Format(SR.GetResource("表格中第[{0}]行第[{1}]列的{2} {3}！"), rowIndex, cateRelation.ColIndex + 1, SR.GetResource("通道"), msg));
                        }
                    }
                    else
                    {
                        // Mirrors the Excel path: a single-cate event uses its first cate, and no
                        // cate means no ticket check.
                        usedCate = this.CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault();
                    }

                    //检查票种无效性
                    if (ticketRelation != null)
                    {
                        if (usedCate != null)
                        {
                            // A short row that ends before the ticket column counts as an empty
                            // ticket rather than failing on the index.
                            object cell = ticketRelation.ColIndex < row.Count ? row[ticketRelation.ColIndex] : null;

                            var ticketExists = false;
                            string ticketTitle = "";
                            if (cell != null && !string.IsNullOrEmpty(cell.ToString()))
                            {
                                ticketTitle = string.Format("{0}", cell).Trim();
                                ticketExists = usedCate.Tickets.Any(t => t.Title == ticketTitle);
                            }

                            if (!ticketExists)
                            {
                                var msg = string.IsNullOrEmpty(ticketTitle) ? SR.GetResource("数据为空") : string.Format(SR.GetResource("在通道【{0}】中不存在"), usedCate.Name);
                                errs.Add(string.Format(SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"),
                                    rowIndex, ticketRelation.ColIndex + 1, SR.GetResource("票种"), msg));
                            }
                        }
                    }
                }
                else
                {
                    emptyCount++;
                    if (emptyCount >= Builtin.DefaultValueConstants.ImportSourceFileDefaultMaxEmptyRowCount)
                    {
                        break;
                    }
                }
            }

            return errs;
        }

        /// <summary>
        /// Treats a row as empty unless some relation that is both imported and matched to a field
        /// has a non-empty value at its index. Unmatched or excluded columns are ignored, and
        /// indexes past the row's end count as empty. When no relation qualifies, every row counts
        /// as empty.
        /// </summary>
        private bool IsEmptyRow(List<object> row, List<ImportFileTitle2JoinFieldRelation> fieldMatchInfos)
        {
            foreach (var fieldMatchInfo in fieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null))
            {
                if (fieldMatchInfo.ColIndex < row.Count)
                {
                    var value = row[fieldMatchInfo.ColIndex];
                    if (value != null && !string.IsNullOrEmpty(value.ToString()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region 添加新字段

        /// <summary>
        /// 添加新字段
        /// </summary>
        public void AddNewField(string fieldName, string displayName, HYEnum.EventCustomFieldType fieldType = HYEnum.EventCustomFieldType.String, bool isOnlyAdmin = true)
        {
            // Creates one field on the server for the chosen cate, or for cate 0 when none is
            // chosen. If the returned event does not list the field yet, it re-reads the event up
            // to two more times, raising no error if the field is still absent. It then replaces
            // both the application-wide current event and the log's event.
            WorkExecuter
                .Process(() =>
                {
                    this.ShowProgress(0, string.Format(SR.GetResource("正在保存新字段[{0}]..."), displayName));

                    var cateId = this.CurrentEntity.JoinCate != null ? this.CurrentEntity.JoinCate.CateId : 0;

                    var evt = this.EventInterface.AddEventNewField(this.CurrentEntity.ObjectEvent.EventId, cateId, fieldName, displayName, fieldType, isOnlyAdmin);

                    if (evt.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                    {
                        evt = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId);
                    }

                    if (evt.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                    {
                        evt = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId);
                    }

                    ApplicationFramework.ChangeCurrentEvent(evt);

                    this.CurrentEntity.ObjectEvent = evt;

                    // JoinCate is looked up again by id in the new event, so the log refers to the
                    // refreshed cate object; it becomes null if that cate is no longer present.
                    if (this.CurrentEntity.JoinCate != null)
                    {
                        this.CurrentEntity.JoinCate = evt.JoinCates.FirstOrDefault(t => t.CateId == cateId);
                    }

                    this.ShowProgress(100);
                })
                .Completed(() =>
                {
                    ApplicationFramework.Notify("EventFieldChanged", EventArgs.Empty);
                }, true)
                .Run();
        }

        /// <summary>
        /// Sends all fields as name and display-name pairs in one update, and re-reads the event
        /// when the update returns null. Every field is then checked by name, with one more re-read
        /// before giving up. For example, if A and B are sent and only A is listed after both
        /// reads, a SignInBaseException naming B's display name is thrown and the current event is
        /// left unchanged.
        /// </summary>
        public void AddNewFields(IList<CLEventUserJoinField> fields, bool isOnlyAdmin = true)
        {
            WorkExecuter
                .Process(() =>
                {
                    var fieldNames = new List<KeyValuePair<string, string>>();
                    foreach (var field in fields)
                    {
                        fieldNames.Add(new KeyValuePair<string, string>(field.FieldName, field.DisplayName));
                    }
                    this.ShowProgress(40, SR.GetResource("正在保存新匹配的字段..."));

                    var cateId = this.CurrentEntity.JoinCate != null ? this.CurrentEntity.JoinCate.CateId : 0;

                    var evt = this.EventInterface.UpdateEventJoinCateFields(this.CurrentEntity.ObjectEvent.EventId, cateId, fieldNames, isOnlyAdmin);

                    this.ShowProgress(60, SR.GetResource("正在获取新保存的字段..."));

                    evt = evt ?? this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId);

                    var evtFieldNames = evt.Fields.Select(t => t.FieldName).ToList();
                    var notSavedFields = fields.Where(t => !evtFieldNames.Contains(t.FieldName)).ToList();

                    if (notSavedFields.Count > 0)
                    {
                        this.ShowProgress(70, SR.GetResource("正在尝试重新获取新保存的字段..."));

                        evt = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId);

                        evtFieldNames = evt.Fields.Select(t => t.FieldName).ToList();
                        notSavedFields = fields.Where(t => !evtFieldNames.Contains(t.FieldName)).ToList();

                        //还是没有，抛出异常
                        if (notSavedFields.Count > 0)
                        {
                            throw new Framework.Exceptions.SignInBaseException(string.Format(SR.GetResource("新建字段[{0}]保存失败！"), notSavedFields[0].DisplayName));
                        }
                    }

                    this.ShowProgress(80, SR.GetResource("正在刷新当前会议..."));

                    ApplicationFramework.ChangeCurrentEvent(evt);

                    this.CurrentEntity.ObjectEvent = evt;

                    if (this.CurrentEntity.JoinCate != null)
                    {
                        this.CurrentEntity.JoinCate = evt.JoinCates.FirstOrDefault(t => t.CateId == cateId);
                    }

                    this.ShowProgress(100);
                })
                .Completed(() =>
                {
                    ApplicationFramework.Notify("EventFieldChanged", EventArgs.Empty);
                }, true)
                .Run();
        }

        #endregion

        #region 验证数据

        /// <summary>
        /// Raised from inside the Process body, not from a Completed callback, and only when the
        /// backup (if requested) succeeded and the validator task finished without throwing.
        /// </summary>
        public event EventHandler BackupJoinsAndValidateDataCompleted;

        /// <summary>
        /// Starts the validator on a separate task at once. When backups are requested, the backup
        /// runs on the worker at the same time. The validator's progress reporting stays off during
        /// the backup so the backup messages remain visible, and it is switched on once the backup
        /// returns.
        /// </summary>
        public void BackupJoinsAndValidateData()
        {
            WorkExecuter.Process(() =>
                {
                    var asyncValidator = new ImportJoinDataValidator(this.CurrentEntity);

                    this.ShowProgress(0, SR.GetResource("正在初始化验证器..."));

                    asyncValidator.HandleProgressReport = !this.CurrentEntity.IsBackupJoins;

                    var task = Task.Factory.StartNew(asyncValidator.StartProcess);

                    //数据下载并备份
                    if (this.CurrentEntity.IsBackupJoins)
                    {
                        try
                        {
                            this.ShowProgress(0, SR.GetResource("正在备份数据..."));

                            this.EventJoinInterface.BackupEventJoins(ApplicationFramework.CurrentEvent.EventId);

                            asyncValidator.HandleProgressReport = true;
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                            this.ShowProgress(100);

                            try
                            {
                                asyncValidator.StopProcess();
                                task.Wait();
                            }
                            catch (Exception exp)
                            {
                                Logger.Error(exp);
                            }

                            this.ImportView.UiInvoke(() =>
                            {
                                this.ImportView.ShowBackupJoinsErrorMessage(ex);
                            });

                            return;
                        }
                    }

                    // Wait rethrows any validator exception wrapped in an AggregateException,
                    // which ends the body before the completion event.
                    task.Wait();

                    this.ShowProgress(100);

                    this.OnBackupJoinsAndValidateDataCompleted(EventArgs.Empty);

                }).Run();
        }

        protected virtual void OnBackupJoinsAndValidateDataCompleted(EventArgs e)
        {
            if (this.BackupJoinsAndValidateDataCompleted != null)
            {
                this.BackupJoinsAndValidateDataCompleted(this, e);
            }
        }

        #endregion

        #region 重新刷新数据

        /// <summary>
        /// Skips all work, after a warning, when the last write time, kilobyte size and MD5 all
        /// equal the values stored by ReadFileInfo. A change in any one triggers a reload: a
        /// 10-byte edit may keep the kilobyte size but still changes the hash.
        /// </summary>
        public void ReloadFileData()
        {
            FileInfo fileInfo = new FileInfo(CurrentEntity.SourceFileName);

            if (this.CurrentEntity.FileLastWriteTime == fileInfo.LastWriteTime && this.CurrentEntity.FileSize == fileInfo.Length / 1024
                && this.CurrentEntity.FileMd5 == Security.GetFileMd5Hash(this.CurrentEntity.SourceFileName))
            {
                this.CurrentView.ShowWarning(SR.GetResource("未检测到文件有任何修改！"));
                return;
            }

            List<string> errMessages = null;

            WorkExecuter
                .Process(() =>
                {
                    ShowProgress(5, SR.GetResource("正在检查文件..."));

                    errMessages = this.CheckSourceFile();

                    ShowProgress(10, SR.GetResource("正在读取标题信息..."));

                    List<ImportFileTitle2JoinFieldRelation> relations;
                    var titleCheckErrMessages = this.CheckTitleAndBuild2FieldRelations(out relations);
                    errMessages.AddRange(titleCheckErrMessages);

                    // The fresh relations are only compared, never stored, so the existing
                    // FieldRelations, with the field matches already made, keep being used by the
                    // ticket checks and the data reread. The comparison is skipped once other
                    // errors exist.
                    if (!errMessages.Any() && !this.CompareRelations(relations, this.CurrentEntity.FieldRelations))
                    {
                        errMessages.Add(SR.GetResource("文件标题已经修改，不允许重新刷新数据！"));
                    }

                    //通道票种验证
                    if (this.CurrentEntity.IsMultipleTicketImport && this.CurrentEntity.FieldRelations.Any())
                    {
                        ShowProgress(20, SR.GetResource("正在验证通道、票种数据..."));

                        bool validateCate = this.CurrentEntity.ObjectEvent.JoinCates.Count > 1;
                        bool validateTicket = true;

                        if (validateCate)
                        {
                            if (this.CurrentEntity.FieldRelations.All(t => t.ColTitle != "通道"))
                            {
                                errMessages.Add(string.Format(SR.GetResource("表格不存在【{0}】列！"), "通道"));
                                validateTicket = false;
                            }
                        }
                        if (this.CurrentEntity.FieldRelations.All(t => t.ColTitle != "票种"))
                        {
                            errMessages.Add(string.Format(SR.GetResource("表格不存在【{0}】列！"), "票种"));
                            validateTicket = false;
                        }
                        if (validateTicket)
                        {
                            var errs = ValidateTicket(validateCate);

                            errMessages.AddRange(errs);
                        }
                        
                    }

                    if (!errMessages.Any())
                    {
                        ShowProgress(30, SR.GetResource("正在读取文件信息..."));

                        this.ReadFileInfo();

                        ShowProgress(40, SR.GetResource("正在读取文件数据..."));

                        this.ReadData();

                        //验证数据
                        ShowProgress(60, SR.GetResource("正在验证数据..."));
                        // Unlike BackupJoinsAndValidateData, validation here runs synchronously on
                        // the worker with progress reporting on from the start, and no backup is
                        // taken.
                        var v = new ImportJoinDataValidator(this.CurrentEntity);
                        v.HandleProgressReport = true;
                        v.StartProcess();
                    }

                    ShowProgress(100);
                })
                .Completed(() =>
                {
                    if (errMessages != null && errMessages.Any())
                    {
                        this.ImportView.ShowSourceFileErrorMessage(errMessages);
                    }
                    else
                    {
                        // ReloadFileDataCompleted is raised only when no message was collected;
                        // otherwise the messages go to the view, as in the first read.
                        if (this.ReloadFileDataCompleted!=null)
                        {
                            this.ReloadFileDataCompleted(this, EventArgs.Empty);
                        }
                    }
                }, true)
                .Run();
        }

        public event EventHandler ReloadFileDataCompleted;

        /// <summary>
        /// Two mappings match when they have the same count and, after both are sorted by ColIndex,
        /// each pair shares index and title; IsImport and field matches are ignored. ToList builds
        /// new lists, so the callers' lists keep their order. Old [0 Name, 2 Phone] against new [0
        /// Name, 1 Phone] fails on the index.
        /// </summary>
        private bool CompareRelations(List<ImportFileTitle2JoinFieldRelation> relations, List<ImportFileTitle2JoinFieldRelation> oldRelations)
        {
            if (relations.Count != oldRelations.Count)
            {
                return false;
            }

            relations = relations.OrderBy(t => t.ColIndex).ToList();
            oldRelations = oldRelations.OrderBy(t => t.ColIndex).ToList();

            for (int i = 0; i < relations.Count; i++)
            {
                var rel1 = relations[i];
                var rel2 = oldRelations[i];

                if (rel1.ColIndex != rel2.ColIndex || rel1.ColTitle != rel2.ColTitle)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region 执行导入

        /// <summary>
        /// 上次导入任务结束任务事件
        /// </summary>
        public event EventHandler<ImportTaskSubmitCompletedEventArgs> ImportTaskSubmitCompleted;

        /// <summary>
        /// Raised once for every state fetch while polling, including the first, so listeners see
        /// each intermediate count.
        /// </summary>
        public event EventHandler<ImportTaskStateChangedEventArgs> ImportTaskStateChanged;

        /// <summary>
        /// Stamps the submit time and submits the log through ImportAndSaveLogAsync inside a
        /// synchronizer suspender. The suspender stays in scope until polling, the join download
        /// and the local save are done. With checkHasOtherImport, a server report of another
        /// running task ends the body early, and the Completed callback shows that message instead
        /// of raising ImportSuccessed.
        /// </summary>
        public void DoImport(bool checkHasOtherImport = false)
        {
            AsyncImportStateResult asyncResult = null;
            bool showCancelMessage = false;

            var log = this.CurrentEntity;

            WorkExecuter.Process(() =>
                {
                    this.ShowProgress(10, SR.GetResource("正在锁定数据..."));

                    using (var suspender = new EventDiffDataSynchronizerSuspender())
                    {
                        this.ShowProgress(20, SR.GetResource("正在提交数据..."));

                        log.SubmitTime = DateTime.Now;

                        var interface1 = (IImportJoinLogModel)this.CurrentModel;

                        asyncResult = interface1.ImportAndSaveLogAsync(log, checkHasOtherImport);
                        // The submit event is raised before the cancellation check, so listeners
                        // also see submissions that were cancelled because of another import.
                        this.OnImportTaskSubmitCompleted(new ImportTaskSubmitCompletedEventArgs(asyncResult, log.ImportData));//每次导入时一个任务开始时触发事件

                        //如果是重复导入并且发现已经有导入任务在执行，则取消导入
                        if (checkHasOtherImport && asyncResult.IsCancelledByOtherImportTask)
                        {
                            showCancelMessage = true;
                            this.ShowProgress(100);
                            return;
                        }

                        this.SubmitImportTaskCompletedProcess(suspender, asyncResult);

                    }
                })
                .Completed(() =>
                {
                    if (showCancelMessage)
                    {
                        this.ImportView.ShowHasOtherImportTaskMessage();
                        return;
                    }

                    if (this.ImportSuccessed != null)
                    {
                        this.ImportSuccessed(this, EventArgs.Empty);
                    }
                }, true)
                .Run();
        }

        /// <summary>
        /// 当前任务结束
        /// </summary>
        protected virtual void OnImportTaskSubmitCompleted(ImportTaskSubmitCompletedEventArgs args)
        {
            if (this.ImportTaskSubmitCompleted != null)
            {
                this.ImportTaskSubmitCompleted(this, args);
            }
        }

        protected virtual void OnImportTaskStateChanged(ImportTaskStateChangedEventArgs args)
        {
            if (this.ImportTaskStateChanged != null)
            {
                this.ImportTaskStateChanged(this, args);
            }
        }

        /// <summary>
        /// Waits for a final state, then turns an Error state into a SignInBaseException carrying
        /// the server message. That stops the join refresh and the local log save, so the log keeps
        /// its pre-import fields.
        /// </summary>
        private void SubmitImportTaskCompletedProcess(EventDiffDataSynchronizerSuspender suspender, AsyncImportStateResult asyncResult)
        {
            //执行
            this.ShowProgress(40, SR.GetResource("正在执行导入..."));

            asyncResult = EnsureAsyncImportCompleted(asyncResult);

            if (asyncResult.State == ImportState.Error)
            {
                throw new SignInBaseException(SR.GetResource("导入出错：") + asyncResult.ErrorMessage);
            }

            this.ShowProgress(90, SR.GetResource("正在下载新数据..."));

            this.ImportCompletedProcess(suspender, asyncResult);

            this.ShowProgress(100);
        }

        /// <summary>
        /// The steps run in this order: re-download the joins, pass that same list to the
        /// suspender's sync status refresh, broadcast ImportJoinCompleted with CanImportRowCount
        /// and the joins, and refresh the count monitor. Only then are the server's log id, state
        /// and times copied onto the log and saved locally through AddOrUpdate.
        /// </summary>
        private void ImportCompletedProcess(EventDiffDataSynchronizerSuspender suspender, AsyncImportStateResult result)
        {
            var joins = this.RefreshEventJoins();

            suspender.RefreshJoinDataSyncStatus(ApplicationFramework.CurrentEvent.EventId, joins, null, null);

            this.ShowProgress(99, SR.GetResource("正在更新本地数据状态..."));

            ApplicationFramework.Notify("ImportJoinCompleted", new ImportJoinCompletedEventArgs(result.CanImportRowCount, joins));

            EventJoinCountMonitor.DefaultMonitor.Refresh();

            //保存结果
            var log = this.CurrentEntity;
            log.LogId = result.LogId;
            log.State = result.State;
            log.ImportStartTime = result.StartTime;
            log.ImportEndTime = result.EndTime;

            this.CurrentModel.AddOrUpdate(log);
        }

        /// <summary>
        /// Fetches the state once and then once a second until it reads Complete or Error, raising
        /// ImportTaskStateChanged after each fetch. There is no time limit. Progress maps the
        /// success count onto 40 to 80: 250 of 1,000 rows gives 40 + 0.25 × 40 = 50.
        /// </summary>
        private AsyncImportStateResult EnsureAsyncImportCompleted(AsyncImportStateResult asyncResult)
        {
            var interface1 = (IImportJoinLogModel)this.CurrentModel;
            var eventId = asyncResult.EventId;
            var logId = asyncResult.LogId;

            var result = interface1.GetAsyncImportStateResult(eventId, logId);

            OnImportTaskStateChanged(new ImportTaskStateChangedEventArgs(result));

            var successRowCount = result.SuccessRowCount;

            while (result.State != ImportState.Complete && result.State != ImportState.Error)
            {
                //第一次显示成功导入*行...
                if (successRowCount > 0)
                {
                    this.ShowProgress(40 + (int)((float)successRowCount / result.CanImportRowCount * 40), string.Format(SR.GetResource("成功导入{0}条..."), successRowCount));
                }

                Thread.Sleep(1000);

                result = interface1.GetAsyncImportStateResult(eventId, logId);
                OnImportTaskStateChanged(new ImportTaskStateChangedEventArgs(result));

                //其他的情况判断成功导入数量总数
                if (result.SuccessRowCount > successRowCount)
                {
                    successRowCount = result.SuccessRowCount;
                    this.ShowProgress(40 + (int)((float)successRowCount / result.CanImportRowCount * 40), string.Format(SR.GetResource("成功导入{0}条..."), successRowCount));
                }
            }

            return result;
        }

        /// <summary>
        /// The local list is cleared before the download. A failed download is logged and
        /// rethrown to the caller. The count monitor is always
        /// restarted.
        /// </summary>
        private List<CLEventUserJoin> RefreshEventJoins()
        {
            var joins = new List<CLEventUserJoin>();

            this.ShowProgress(70, SR.GetResource("正在刷新数据..."));
            try
            {
                // The monitor is suspended across the clear and the download. Restart in the
                // finally block resumes it whether or not they succeed.
                EventJoinCountMonitor.DefaultMonitor.Suspend();

                var interface1 = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();

                this.ShowProgress(0, SR.GetResource("正在清除旧参会者名单数据..."));
                //清空旧参会者数据
                interface1.Clear();

                this.ShowProgress(0, SR.GetResource("正在下载新参会者名单数据..."));
                //下载参会者名单
                var loadedJoins = interface1.RefreshEventJoins(ApplicationFramework.CurrentEvent.EventId);
                // A null download result leaves an empty list, which still goes on to the sync
                // status refresh and the completion notification.
                if (loadedJoins != null)
                {
                    joins.AddRange(loadedJoins);
                }
            }
            catch (Exception exp)
            {
                Logger.Error(exp);
                throw;
            }
            finally
            {
                EventJoinCountMonitor.DefaultMonitor.Restart();
            }

            return joins;
        }

        /// <summary>
        /// Raised from the Completed callbacks of DoImport and ContinueImport when the submission
        /// was not cancelled because of another import.
        /// </summary>
        public event EventHandler ImportSuccessed;
        #endregion

        #region 中断导入任务继续

        /// <summary>
        /// 继续未完成的导入任务
        /// </summary>
        public void ContinueImport(AsyncImportStateResult stateResult, bool checkHasOtherImport = false,int saveType = 0)
        {
            // Resumes an interrupted import. If rows were already imported, it only fetches the
            // running task's state; otherwise it asks the server to continue the log, passing
            // checkHasOtherImport and saveType. From there it follows the same path as DoImport,
            // though it never stamps the submit time.
            AsyncImportStateResult asyncResult = null;
            var showCancelMessage = false;

            WorkExecuter
                .Process(() =>
                {
                    this.ShowProgress(10, SR.GetResource("正在锁定数据..."));

                    using (var suspender = new EventDiffDataSynchronizerSuspender())
                    {
                        this.ShowProgress(20, SR.GetResource("正在提交数据..."));

                        var interface1 = (IImportJoinLogModel)this.CurrentModel;

                        //如果已经开始了导入，就尝试获取异步的导入状态
                        if (stateResult.SuccessRowCount > 0)
                        {
                            //获取上一次导入
                            asyncResult = interface1.GetAsyncImportStateResult(stateResult.EventId, stateResult.LogId);
                        }
                        else
                        {
                            asyncResult = interface1.ContinueImport(stateResult.EventId, stateResult.LogId, checkHasOtherImport, saveType);
                        }

                        //每次导入时一个任务开始时触发事件
                        this.OnImportTaskSubmitCompleted(new ImportTaskSubmitCompletedEventArgs(asyncResult, this.CurrentEntity.ImportData));

                        //如果是重复导入并且发现已经有导入任务在执行，则取消导入
                        if (checkHasOtherImport && asyncResult.IsCancelledByOtherImportTask)
                        {
                            showCancelMessage = true;
                            this.ShowProgress(100);
                            return;
                        }

                        this.SubmitImportTaskCompletedProcess(suspender, asyncResult);
                    }
                })
                .Completed(() =>
                {
                    if (showCancelMessage)
                    {
                        this.ImportView.ShowHasOtherImportTaskMessage();
                        return;
                    }

                    if (this.ImportSuccessed != null)
                    {
                        this.ImportSuccessed(this, EventArgs.Empty);
                    }
                }, true)
                .Run();
        }

        #endregion

        #region 保存导入方式文字

        /// <summary>
        /// Only NewOnly and UpdateOnly have their own labels. Every other value gets the combined
        /// new-and-update label.
        /// </summary>
        public string GetSaveChangeTypeDesc(ImportSaveChangeType changeType)
        {
            if (changeType == ImportSaveChangeType.NewOnly)
            {
                return SR.GetResource("仅新增");
            }

            if (changeType == ImportSaveChangeType.UpdateOnly)
            {
                return SR.GetResource("仅更新");
            }

            return SR.GetResource("新增及更新");
        }

        #endregion

        #region 检查数据是否项目

        /// <summary>
        /// Returns false when either table is null. Otherwise it requires equal column and row
        /// counts, the same column names in the same order and every cell equal as text.
        /// string.Concat turns both null and DBNull into "", so a DBNull cell equals an empty
        /// string, and an integer 12 equals the string "12".
        /// </summary>
        public bool CompareData(DataTable oldTable, DataTable newTable)
        {
            if (oldTable == null || newTable == null)
            {
                return false;
            }

            if (oldTable.Columns.Count != newTable.Columns.Count)
            {
                return false;
            }

            if (oldTable.Rows.Count != newTable.Rows.Count)
            {
                return false;
            }

            // Column names are compared by position, so the same columns in a different order
            // count as different tables.
            for (int col = 0; col < oldTable.Columns.Count; col++)
            {
                if (oldTable.Columns[col].ColumnName != newTable.Columns[col].ColumnName)
                {
                    return false;
                }
            }

            for (int row = 0; row < oldTable.Rows.Count; row++)
            {
                for (int col = 0; col < oldTable.Columns.Count; col++)
                {
                    var value1 = string.Concat(oldTable.Rows[row][col]);
                    var value2 = string.Concat(newTable.Rows[row][col]);

                    if (value1 != value2)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}

/*
 * Runs a stepwise import of event attendee joins from a CSV or Excel file, working on the
 * ImportConfig that the view holds and that every method reads through CurrentEntity.
 * SelectImportFileCompleted checks the file and turns its first row into FieldMatchInfos. When
 * multiple-ticket import is on, it also checks each data row's 通道 and 票种 values against the
 * event's join cates and tickets, so it must run before any ticket check. AddNewField and
 * AddNewFields create event fields, then swap in the refreshed event. ReadAndValidateData runs
 * ImportJoinProcessorV1 over the config, and DoImport uploads config.RealCanImportJoins and
 * reloads the event's joins. Work runs inside WorkExecuter.Process, and view steps change through
 * UiInvoke.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using Constants = SignIn.Framework.Constants;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.Import;
using SignIn.Presenters.Monitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace SignIn.Presenters
{
    /// <summary>
    /// Presenter for the V1 join-import view, built on AbstractPresenterBase with ImportConfig as
    /// its entity type; its model is the IImportEventJoinConfigModel handed to the base
    /// constructor.
    /// </summary>
    public class ImportEventJoinV1Presenter : AbstractPresenterBase<ImportConfig>
    {
        /// <summary>
        /// The view is given to the base together with the config model, which DoInitView later
        /// uses to create the ImportConfig; the join model is fetched separately for the backup
        /// step in ReadAndValidateData.
        /// </summary>
        public ImportEventJoinV1Presenter(IImportEventJoinViewV1 view)
            : base(view, Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<IImportEventJoinConfigModel>())
        {
            EventJoinInterface = Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        /// <summary>
        /// Used only by ReadAndValidateData to back up the event's joins before reading; DoImport
        /// fetches its own IEventJoinModel in RefreshEventJoins.
        /// </summary>
        protected IEventJoinModel EventJoinInterface { get; private set; }

        /// <summary>
        /// Casts CurrentView on each access; the constructor only accepts an
        /// IImportEventJoinViewV1, so the cast matches the view handed to the base.
        /// </summary>
        protected IImportEventJoinViewV1 ImportView { get { return (IImportEventJoinViewV1)CurrentView; } }

        /// <summary>
        /// Starts a fresh import: a new config bound to the application's current event, positioned
        /// on the SelectFile step, with join backup off and unique system field validation on.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            var config = CurrentModel.Create();
            config.ObjectEvent = Framework.ApplicationFramework.CurrentEvent;
            config.ActivedStep = Common.Enums.ImportJoinStep.SelectFile;
            config.IsBackupJoins = false;

            config.EnableUniqueSystemFieldsVaildate = true;

            // Storing the config on the view makes it the CurrentEntity that every later step
            // reads and updates.
            this.ImportView.CurrentEntity = config;
        }

        /// <summary>
        /// Reads through to the view each time, so whatever config the view holds is what all the
        /// steps below work on.
        /// </summary>
        protected ImportConfig CurrentEntity
        {
            get
            {
                return this.ImportView.CurrentEntity;
            }
        }

        /// <summary>
        /// 选择导入文件完成后的回掉
        /// </summary>
        public void SelectImportFileCompleted()
        {
            // File checks, title reading and ticket validation all run inside the WorkExecuter
            // process; the only view change other than progress is marshalled through UiInvoke
            // further down.
            this.WorkExecuter.Process(() =>
            {
                ShowProgress(5, Framework.Resource.SR.GetResource("正在检查文件..."), true);

                // A failed file check does not stop the flow: title reading still runs and may add
                // its own message, and all messages are shown together at the end.
                var errMessages = this.CheckSourceFile();

                CurrentView.ShowProgress(10, Framework.Resource.SR.GetResource("正在读取标题信息..."), true);

                // Clearing the matches first keeps titles from a previously selected file from
                // surviving a failed read.
                CurrentEntity.FieldMatchInfos = new List<ImportJoinFieldMatchInfo>();
                errMessages.AddRange(this.BuildTitle2FieldMatchInfos());

                // Title errors leave FieldMatchInfos empty, because BuildTitle2FieldMatchInfos
                // clears them, so any title problem also skips the ticket checks.
                if (CurrentEntity.IsMultipleTicketImport && CurrentEntity.FieldMatchInfos.Any())
                {
                    CurrentView.ShowProgress(10, Framework.Resource.SR.GetResource("正在验证通道、票种数据..."), true);

                    // The 通道 column is required only when the event has more than one join cate;
                    // with one cate, ValidateTicket(false) uses that cate for every row.
                    var validateCate = CurrentEntity.ObjectEvent.JoinCates.Count() > 1;
                    var validate = true;
                    if (validateCate)
                    {
                        if (CurrentEntity.FieldMatchInfos.All(t => t.ColTitle != "通道"))
                        {
                            errMessages.Add(string.Format(Framework.Resource.SR.GetResource("表格不存在【{0}】列！"), "通道"));
                            validate = false;
                        }
                    }
                    // In multiple-ticket mode the 票种 column is always required, whatever the
                    // number of cates.
                    if (CurrentEntity.FieldMatchInfos.All(t => t.ColTitle != "票种"))
                    {
                        errMessages.Add(string.Format(Framework.Resource.SR.GetResource("表格不存在【{0}】列！"), "票种"));
                        validate = false;
                    }

                    // Row checks run only when every required column exists, so a missing column
                    // yields one message instead of one per row.
                    if (validate)
                    {
                        var errs = this.ValidateTicket(validateCate);
                        errMessages.AddRange(errs);
                    }
                }
                // Progress is pushed to 99 and then 100, and the thread waits 200 ms before the
                // view switches step.
                CurrentView.ShowProgress(99, Framework.Resource.SR.GetResource("正在切换显示页面..."), true);
                CurrentView.ShowProgress(100, "", true);
                Thread.Sleep(200);

                // With any message the view lists them and stays on the file step; only an
                // error-free pass moves to the next step.
                this.ImportView.UiInvoke.Invoke(() =>
                {
                    if (errMessages.Any())
                    {
                        this.ImportView.ShowSourceFileErrorMessage(errMessages);
                        return;
                    }

                    this.ImportView.ToNextStep();
                });
            }).Run();
        }

        /// <summary>
        /// Returns at most one message; an empty list means a file name is set and the file exists
        /// on disk.
        /// </summary>
        private List<string> CheckSourceFile()
        {
            var errMessages = new List<string>();

            var sourceFileName = this.CurrentEntity.SourceFileName;
            if (string.IsNullOrEmpty(sourceFileName))
            {
                errMessages.Add(Framework.Resource.SR.GetResource("请先选择要导入的文件！"));
                return errMessages;
            }

            if (!File.Exists(sourceFileName))
            {
                errMessages.Add(Framework.Resource.SR.GetResource("请确认要导入的文件是否存在，文件可能已经被删除了！"));
                return errMessages;
            }

            return errMessages;
        }

        /// <summary>
        /// Rebuilds FieldMatchInfos from the first row of the file; each read failure is logged and
        /// turned into a single message, and the method returns early with it.
        /// </summary>
        private List<string> BuildTitle2FieldMatchInfos()
        {
            var errMessages = new List<string>();
            var sourceFileName = this.CurrentEntity.SourceFileName;

            this.CurrentEntity.FieldMatchInfos = new List<ImportJoinFieldMatchInfo>();

            IDictionary<int, object> titles = null;
            string sheetName = "";

            // Upper-cased so it compares with the upper-case extension constants; a null extension
            // becomes an empty string.
            var sourceFileExtension = (Path.GetExtension(sourceFileName) ?? "").ToUpper();

            try
            {
                titles = this.ReadTitles(sourceFileName, out sheetName);
            }
            catch (OutOfMemoryException memoryException)
            {
                Logger.Error(memoryException);
                errMessages.Add(Framework.Resource.SR.GetResource("读取文件失败，文件过大或者文件行过多，请检查文件！"));
                return errMessages;
            }
            catch (IOException ioException)
            {
                errMessages.Add(Framework.Resource.SR.GetResource("读取文件失败，请检查文件是否已经打开，如果文件已经打开，请关闭文件！"));
                Logger.Error(ioException);
                return errMessages;
            }
            catch (UriFormatException uriException)
            {
                Logger.Error(uriException);

                // The hint to resave as .xls is given only for the Excel 2007 extension; other
                // types get the plain message.
                if (sourceFileExtension == Constants.FileType.Excel2007FileExtensionUpper)
                {
                    errMessages.Add(Framework.Resource.SR.GetResource("文件读取错误，文件中可能包含无效的链接！您可以尝试将文件另存为低版本的Excel文件(扩展名为.xls)"));
                }
                else
                {
                    errMessages.Add(Framework.Resource.SR.GetResource("文件读取错误，文件中可能包含无效的链接！"));
                }

                return errMessages;
            }
            catch (Exception ex)
            {
                // Wrapped failures are unwrapped one level: an inner OutOfMemoryException gets the
                // same file-too-large text as above, and any other inner exception shows its own
                // message. Unsupported types thrown by ReadTitles end up here as well.
                if (ex.InnerException != null)
                {
                    Logger.Error(ex);
                    if (ex.InnerException is OutOfMemoryException)
                    {
                        errMessages.Add(Framework.Resource.SR.GetResource("读取文件失败，文件过大或者文件行过多，请检查文件！"));
                    }
                    else
                    {
                        errMessages.Add(ex.InnerException.Message);
                    }
                }
                else
                {
                    Logger.Error(ex);
                    errMessages.Add(ex.Message);
                }
                return errMessages;
            }

            // A sheet name exists only for Excel input, since the CSV reader leaves it empty, so
            // only Excel messages name the first sheet that was read.
            if (titles == null || titles.Count <= 0)
            {
                var errorMessage = string.IsNullOrEmpty(sheetName) ?
                             Framework.Resource.SR.GetResource("文件中没有内容，或者第一行没有包含标题！") :
                             Framework.Resource.SR.GetResource("文件中没有内容，或者第一行没有包含标题！\r\n\r\n注意：当前读取到的第一个Sheet名称为【") + sheetName + Framework.Resource.SR.GetResource("】");
                errMessages.Add(errorMessage);
                return errMessages;
            }

            CurrentView.ShowProgress(50, Framework.Resource.SR.GetResource("正在检测标题信息..."), true);
            foreach (KeyValuePair<int, object> titleKeyValue in titles)
            {
                // Column numbers in messages are 1-based: the title at key 0 is reported as column
                // 1.
                if (titleKeyValue.Value == null || string.IsNullOrEmpty(titleKeyValue.Value.ToString()))
                {
                    errMessages.Add(string.Format(
                            Framework.Resource.SR.GetResource("第{0}列标题无效！"),
                            titleKeyValue.Key + 1
                            ));
                }
                else
                {
                    // Trimming happens before line breaks are replaced, so breaks at either end
                    // are dropped and interior breaks become spaces, giving a single-line title
                    // that the 通道 and 票种 lookups compare exactly.
                    var title = titleKeyValue.Value.ToString().Trim().Replace(Constants.KeyChars.EnterNewLine, " ").Replace(Constants.KeyChars.Enter.ToString(), " ").Replace(Constants.KeyChars.NewLine, " ");

                    // A repeated title is reported against the first column that kept it and is
                    // not added. For example, the same title at keys 1 and 4 yields a message with
                    // columns 5 and 2.
                    if (CurrentEntity.FieldMatchInfos.Any(t => t.ColTitle == title))
                    {
                        errMessages.Add(string.Format(
                                Framework.Resource.SR.GetResource("第{0}列标题与第{1}列标题重复，重复名称[{2}]！"),
                                titleKeyValue.Key + 1,
                                CurrentEntity.FieldMatchInfos.First(t => t.ColTitle == title).ColIndex + 1,
                                title
                                ));
                    }
                    else
                    {
                        CurrentEntity.FieldMatchInfos.Add(new ImportJoinFieldMatchInfo()
                        {
                            ColTitle = title,
                            ColIndex = titleKeyValue.Key,
                            IsImport = true
                        });
                    }
                }

                // Progress moves across the 50 to 90 band by column position: with 10 titles, key
                // 5 gives 50 + 5 / 10 * 40 = 70.
                CurrentView.ShowProgress((int)(50d + (double)titleKeyValue.Key / titles.Count * 40d), Framework.Resource.SR.GetResource("正在检测标题信息..."), true);
            }

            // Any error discards every match, so the caller never works with a partially built
            // title list.
            if (errMessages.Any())
            {
                CurrentEntity.FieldMatchInfos.Clear();
            }

            return errMessages;
        }

        /// <summary>
        /// Picks the reader by extension, comparing case-insensitively through upper-casing.
        /// Anything other than CSV, .xls or .xlsx throws NotSupportedException, which the general
        /// catch in BuildTitle2FieldMatchInfos reports as its message.
        /// </summary>
        private IDictionary<int, object> ReadTitles(string fileName, out string sheetName)
        {
            sheetName = "";
            string extension = (Path.GetExtension(fileName) ?? "").ToUpper();
            if (extension == Constants.FileType.CsvFileExtensionUpper)
            {
                return ReadCsvTitles(fileName);
            }
            else if (extension == Constants.FileType.Excel2003FileExtensionUpper
                || extension == Constants.FileType.Excel2007FileExtensionUpper)
            {
                return ReadExcelTitles(fileName, out sheetName);
            }
            else
            {
                throw new NotSupportedException(Framework.Resource.SR.GetResource("不支持的文件类型！"));
            }
        }

        /// <summary>
        /// Reads only the first CSV row. Keys are the cells' 0-based column positions, so blank
        /// cells that are skipped leave gaps in the keys.
        /// </summary>
        private IDictionary<int, object> ReadCsvTitles(string fileName)
        {
            var dict = new Dictionary<int, object>();
            int emptyCol = 0;

            using (var reader = new CSVReader(new StreamReader(fileName, FileHelper.GetFileEncodeType(fileName))))
            {
                List<object> row = reader.ReadRow();

                for (var i = 0; i < row.Count; i++)
                {
                    var cell = row[i];
                    // Consecutive blank cells are counted, and any non-blank cell resets the
                    // count. Blanks are skipped until the count reaches
                    // ImportSourceFileDefaultMaxEmptyColumnCount, and the blank that reaches it
                    // ends the title row.
                    if (cell == null || string.IsNullOrEmpty(cell.ToString()))
                    {
                        emptyCol++;
                        if (emptyCol < Framework.Builtin.DefaultValueConstants.ImportSourceFileDefaultMaxEmptyColumnCount)
                        {
                            continue;
                        }
                        break;
                    }

                    emptyCol = 0;
                    dict.Add(i, row[i]);
                }
            }
            return dict;
        }

        /// <summary>
        /// Reads the title row of the first sheet only; ValidateTicket reopens the same first
        /// sheet, so titles and data come from one sheet.
        /// </summary>
        private IDictionary<int, object> ReadExcelTitles(string fileName, out string sheetName)
        {
            var dict = new Dictionary<int, object>();
            int emptyCol = 0;

            NPOI.SS.UserModel.IWorkbook workbook;
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // WorkbookFactory.Create loads the workbook from the stream, and the workbook is
                // then used after the stream has been closed.
                workbook = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                fs.Dispose();
            }
            NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);
            sheetName = sheet.SheetName;

            // FirstRowNum is the first row present in the sheet, which is not always row 0, so
            // titles come from the topmost row that has cells.
            var firstRowIndex = sheet.FirstRowNum;
            if (firstRowIndex >= 0)
            {
                NPOI.SS.UserModel.IRow row = sheet.GetRow(firstRowIndex);
                if (row != null)
                {
                    // In NPOI, LastCellNum is one past the last cell index, hence the strict
                    // less-than. Keys are cell column indices, matching what GetCell(ColIndex)
                    // expects later.
                    for (var i = row.FirstCellNum; i < row.LastCellNum; i++)
                    {
                        NPOI.SS.UserModel.ICell cell = row.GetCell(i);
                        // The same consecutive-blank limit as in the CSV reader; unlike CSV, the
                        // stored value is the cell's ToString text rather than the raw cell
                        // object.
                        if (cell == null || string.IsNullOrEmpty(cell.ToString()))
                        {
                            emptyCol++;
                            if (emptyCol < Framework.Builtin.DefaultValueConstants.ImportSourceFileDefaultMaxEmptyColumnCount)
                            {
                                continue;
                            }
                            break;
                        }

                        emptyCol = 0;
                        dict.Add(i, cell.ToString());
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Reopens the source file and dispatches by extension; an extension matching neither
        /// branch returns no errors.
        /// </summary>
        private List<string> ValidateTicket(bool validateCate = true)
        {
            var sourceFileExtension = (Path.GetExtension(this.CurrentEntity.SourceFileName) ?? "").ToUpper();
            if (sourceFileExtension == Constants.FileType.CsvFileExtensionUpper)
            {
                // This reader detects the encoding through FileHelper, the same way the title
                // reader does, so headers and rows of the same CSV are decoded alike.
                using (var reader = new CSVReader(new StreamReader(CurrentEntity.SourceFileName, FileHelper.GetFileEncodeType(CurrentEntity.SourceFileName))))
                {
                    return this.ValidateCsvTicket(reader, validateCate);
                }
            }
            else if (sourceFileExtension == Constants.FileType.Excel2003FileExtensionUpper
                    || sourceFileExtension == Constants.FileType.Excel2007FileExtensionUpper)
            {
                NPOI.SS.UserModel.IWorkbook workbook;
                using (System.IO.FileStream fs = new System.IO.FileStream(CurrentEntity.SourceFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    workbook = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                    fs.Dispose();
                }
                NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);

                return this.ValidateExcelTicket(sheet, validateCate);
            }

            return new List<string>();
        }

        /// <summary>
        /// Checks every data row below the title row. Each row gets at most one error, because each
        /// failed check moves on to the next row.
        /// </summary>
        private List<string> ValidateExcelTicket(NPOI.SS.UserModel.ISheet sheet, bool validateCate)
        {
            var errors = new List<string>();
            var firstRowIndex = sheet.FirstRowNum;
            var lastRowIndex = sheet.LastRowNum;

            // Columns are found by exact match on the normalized title; the caller has already
            // confirmed that the needed columns exist.
            var cateFieldMatchInfo = CurrentEntity.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "通道");
            var ticketFieldMatchInfo = CurrentEntity.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "票种");

            // Messages use 1-based sheet rows: with titles at row index 0, the first data row r =
            // 1 is reported as row 2. Rows that are absent from the sheet are skipped without
            // error.
            for (var r = firstRowIndex + 1; r <= lastRowIndex; r++)
            {
                NPOI.SS.UserModel.IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }

                var cateName = "";
                Entity.HYJoinCate usedCate = null;
                // With several cates, the row's 通道 text must equal a join cate Name after
                // trimming, and the user must hold import rights for that cate; either failure
                // records an error and skips the 票种 check for that row.
                if (validateCate)
                {
                    if (cateFieldMatchInfo != null)
                    {
                        NPOI.SS.UserModel.ICell cateCell = row.GetCell(cateFieldMatchInfo.ColIndex);
                        if (cateCell != null)
                        {
                            cateName = string.Format("{0}", ExcelHelper.GetCellStringValue(cateCell)).Trim();
                            usedCate = CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == cateName);
                        }
                    }

                    if (usedCate == null)
                    {
                        // An empty or missing cell gives the 数据为空 text, while a non-empty unknown
                        // name is quoted back in the message.
                        var errMsg = string.IsNullOrEmpty(cateName) ? Framework.Resource.SR.GetResource("数据为空") : string.Format(Framework.Resource.SR.GetResource("[{0}]在本会议不存在"), cateName);
                        errors.Add(string.Format(
                                                                Framework.Resource.SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"),
                                                                r + 1,
                                                                cateFieldMatchInfo.ColIndex + 1,
                                                                Framework.Resource.SR.GetResource("通道"),
                                                                errMsg));
                        continue;
                    }
                    else
                    {
                        // Authorized cates are fetched for each row and compared by CateId, so a
                        // cate that exists in the event but is not granted to the user is still
                        // rejected.
                        if (Framework.ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates().All(t => t.CateId != usedCate.CateId))
                        {
                            var errMsg = string.Format(Framework.Resource.SR.GetResource("没有此通道[{0}]的导入权限！"), cateName);
                            errors.Add(string.Format(
                                Framework.Resource.SR.GetResource("表格中第[{0}]行第[{1}]列的{2} {3}！"),
                                r + 1,
                                cateFieldMatchInfo.ColIndex + 1,
                                Framework.Resource.SR.GetResource("通道"),
                                errMsg));
                            continue;
                        }
                    }
                }
                else
                {
                    // With a single cate, rows carry no 通道 value and are checked against the
                    // event's first cate.
                    usedCate = CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault();
                }

                // The ticket text, after trimming, must equal the Title of one of the chosen
                // cate's tickets. An empty cell gives 数据为空; any other mismatch names the cate in
                // the message.
                if (ticketFieldMatchInfo != null && usedCate != null)
                {
                    NPOI.SS.UserModel.ICell ticketCell = row.GetCell(ticketFieldMatchInfo.ColIndex);
                    var ticketTitle = "";
                    var validTicket = false;
                    if (ticketCell != null)
                    {
                        ticketTitle = string.Format("{0}", ExcelHelper.GetCellStringValue(ticketCell)).Trim();
                        validTicket = usedCate.Tickets.Any(t => t.Title == ticketTitle);
                    }

                    if (!validTicket)
                    {
                        var errMsg = string.IsNullOrEmpty(ticketTitle) ? Framework.Resource.SR.GetResource("数据为空") : Framework.Resource.SR.GetResource("在通道【") + usedCate.Name + Framework.Resource.SR.GetResource("】中不存在");
                        errors.Add(string.Format(
                                                                Framework.Resource.SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"),
                                                                r + 1,
                                                                ticketFieldMatchInfo.ColIndex + 1,
                                                                Framework.Resource.SR.GetResource("票种"),
                                                                errMsg));
                        continue;
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Checks CSV data rows with the same rules as ValidateExcelTicket. Reading stops at the
        /// end of input, when ReadRow yields null or no cells, or after too many blank rows in a
        /// row.
        /// </summary>
        private List<string> ValidateCsvTicket(CSVReader reader, bool validateCate)
        {
            var errors = new List<string>();
            var emptyLineCount = 0;
            // The first read consumes the title row. currentRowIndex is raised before each data
            // row, so the first data row is reported as row 2, the same numbering the Excel check
            // uses.
            List<object> row = reader.ReadRow();
            var currentRowIndex = 1;
            var cateFieldMatchInfo = CurrentEntity.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "通道");
            var ticketFieldMatchInfo = CurrentEntity.FieldMatchInfos.FirstOrDefault(t => t.ColTitle == "票种");
            while (true)
            {
                row = reader.ReadRow();
                currentRowIndex++;
                if (row == null || row.Count <= 0)
                {
                    break;
                }

                // A row counts as empty when none of its cells has a value. Field matching has
                // not happened yet at this step.
                if (row.Any(c => c != null && !string.IsNullOrEmpty(c.ToString())))
                {
                    emptyLineCount = 0;
                    Entity.HYJoinCate usedCate = null;
                    if (validateCate)
                    {
                        string cateName = "";
                        // A row shorter than the 通道 column counts as an empty value and is
                        // reported with the 数据为空 text.
                        if (cateFieldMatchInfo != null && cateFieldMatchInfo.ColIndex < row.Count)
                        {
                            object cateCell = row[cateFieldMatchInfo.ColIndex];
                            if (cateCell != null && !string.IsNullOrEmpty(cateCell.ToString()))
                            {
                                cateName = string.Format("{0}", cateCell).Trim();
                                // The cate Name is compared with the cell text itself, while the
                                // message shows the trimmed name.
                                usedCate = CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault(t => t.Name == cateCell.ToString());
                            }
                        }

                        if (usedCate == null)
                        {
                            var errMsg = string.IsNullOrEmpty(cateName) ? Framework.Resource.SR.GetResource("数据为空") : string.Format(Framework.Resource.SR.GetResource("[{0}]在本会议不存在"), cateName);
                            errors.Add(string.Format(
                                                                    Framework.Resource.SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"),
                                                                    currentRowIndex,
                                                                    cateFieldMatchInfo.ColIndex + 1,
                                                                    Framework.Resource.SR.GetResource("通道"),
                                                                    errMsg));
                            continue;
                        }
                        else
                        {
                            if (Framework.ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates().All(t => t.CateId != usedCate.CateId))
                            {
                                var errMsg = string.Format(Framework.Resource.SR.GetResource("没有此通道[{0}]的导入权限！"), cateName);
                                errors.Add(string.Format(
                                    Framework.Resource.SR.GetResource("表格中第[{0}]行第[{1}]列的{2} {3}！"),
                                    currentRowIndex,
                                    cateFieldMatchInfo.ColIndex + 1,
                                    Framework.Resource.SR.GetResource("通道"),
                                    errMsg));
                                continue;
                            }
                        }
                    }
                    else
                    {
                        usedCate = CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault();
                    }

                    if (ticketFieldMatchInfo != null)
                    {
                        if (usedCate != null)
                        {
                            // As with 通道, a row too short to reach the 票种 column is treated as
                            // empty.
                            object ticketCell = ticketFieldMatchInfo.ColIndex < row.Count ? row[ticketFieldMatchInfo.ColIndex] : null;
                            var validTicket = false;
                            var ticketTitle = "";
                            if (ticketCell != null && !string.IsNullOrEmpty(ticketCell.ToString()))
                            {
                                ticketTitle = string.Format("{0}", ticketCell).Trim();
                                validTicket = usedCate.Tickets.Any(t => t.Title == ticketTitle);
                            }

                            if (!validTicket)
                            {
                                var errMsg = string.IsNullOrEmpty(ticketTitle) ? Framework.Resource.SR.GetResource("数据为空") : Framework.Resource.SR.GetResource("在通道【") + usedCate.Name + Framework.Resource.SR.GetResource("】中不存在");
                                errors.Add(string.Format(
                                                                        Framework.Resource.SR.GetResource("表格中第[{0}]行第[{1}]列的{2}{3}！"),
                                                                        currentRowIndex,
                                                                        ticketFieldMatchInfo.ColIndex + 1,
                                                                        Framework.Resource.SR.GetResource("票种"),
                                                                        errMsg));
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    // Only consecutive blank rows count, since any non-blank row resets the count
                    // to 0; reaching ImportSourceFileDefaultMaxEmptyRowCount ends the scan, and
                    // anything after that point is not checked.
                    emptyLineCount++;
                    if (emptyLineCount >= Framework.Builtin.DefaultValueConstants.ImportSourceFileDefaultMaxEmptyRowCount)
                    {
                        break;
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Decides emptiness from the matched, imported columns only. Values in unmatched columns
        /// are ignored, columns beyond the row's length are skipped, and with no matched fields
        /// every row counts as empty.
        /// </summary>
        private bool IsEmptyRow(List<object> row, List<ImportJoinFieldMatchInfo> fieldMatchInfos)
        {
            foreach (var item in fieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null))
            {
                if (item.ColIndex < row.Count)
                {
                    object cell = row[item.ColIndex];
                    if (cell != null && !string.IsNullOrEmpty(cell.ToString()))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds one text field to the event for the config's JoinCate, or with cate id 0 when none
        /// is set. The event is refreshed up to twice until the field shows up; after that the code
        /// proceeds with the latest event either way.
        /// </summary>
        public void AddNewField(string fieldName, string displayName)
        {
            this.WorkExecuter
                .Process(() =>
                {
                    CurrentView.ShowProgress(0, string.Format(Framework.Resource.SR.GetResource("正在保存新字段[{0}]..."), displayName), true);

                    //更新会议字段
                    var cateId = CurrentEntity.JoinCate == null ? 0L : CurrentEntity.JoinCate.CateId;
                    // The event returned by the add call is checked first, so a refresh happens
                    // only when that event lacks the new field.
                    var newEvent = this.EventInterface.AddEventNewField(this.CurrentEntity.ObjectEvent.EventId, cateId, fieldName, displayName, Common.Enums.HYEnum.EventCustomFieldType.Text);
                    if (newEvent.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                    {
                        newEvent = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);
                    }
                    if (newEvent.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                    {
                        newEvent = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);
                    }

                    // Both the application's current event and the config's ObjectEvent are
                    // replaced, so later steps see the new field.
                    Framework.ApplicationFramework.ChangeCurrentEvent(newEvent);

                    this.CurrentEntity.ObjectEvent = newEvent;
                    // JoinCate is looked up again by id in the new event so it points at refreshed
                    // data; it becomes null if that cate is no longer present.
                    if (CurrentEntity.JoinCate != null)
                    {
                        this.CurrentEntity.JoinCate = newEvent.JoinCates.FirstOrDefault(t => t.CateId == cateId);
                    }

                    CurrentView.ShowProgress(100, "", true);
                }).Completed(() =>
                {
                    // Listeners are told the event's fields changed only in the Completed step,
                    // after the swap above.
                    Framework.ApplicationFramework.Notify("EventFieldChanged", new EventArgs());
                }).Run();

        }

        /// <summary>
        /// Saves several new fields in one call as FieldName and DisplayName pairs, then requires
        /// every requested field to appear in the event. It allows one extra refresh before
        /// throwing.
        /// </summary>
        public void AddNewFields(IList<CLEventUserJoinField> fields)
        {
            this.WorkExecuter
                .Process(() =>
                {
                    //更新会议字段
                    var newFields = new List<KeyValuePair<string, string>>();
                    foreach (var field in fields)
                    {
                        newFields.Add(new KeyValuePair<string, string>(field.FieldName, field.DisplayName));
                    }

                    CurrentView.ShowProgress(40, Framework.Resource.SR.GetResource("正在保存新匹配的字段..."), true);
                    var cateId = CurrentEntity.JoinCate == null ? 0L : CurrentEntity.JoinCate.CateId;
                    CLEvent newEvent = this.EventInterface.UpdateEventJoinCateFields(this.CurrentEntity.ObjectEvent.EventId, cateId, newFields);

                    CurrentView.ShowProgress(60, Framework.Resource.SR.GetResource("正在获取新保存的字段..."), true);
                    // A null result from the update triggers a refresh instead of failing, so the
                    // presence check below always runs against an event.
                    if (newEvent == null)
                    {
                        newEvent = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);
                    }

                    var fieldNames = newEvent.Fields.Select(t => t.FieldName).ToList();

                    List<CLEventUserJoinField> noneFileds = fields.Where(t => !fieldNames.Contains(t.FieldName)).ToList();
                    if (noneFileds.Count() > 0)
                    {
                        CurrentView.ShowProgress(70, Framework.Resource.SR.GetResource("正在尝试重新获取新保存的字段..."), true);
                        newEvent = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);

                        fieldNames = newEvent.Fields.Select(t => t.FieldName).ToList();

                        noneFileds = fields.Where(t => !fieldNames.Contains(t.FieldName)).ToList();
                        // Still missing after the retry: the SignInBaseException names only the
                        // first missing field's DisplayName, and the current event is not swapped.
                        if (noneFileds.Count() > 0)
                        {
                            throw new Framework.Exceptions.SignInBaseException(string.Format(Framework.Resource.SR.GetResource("新建字段[{0}]保存失败！"), noneFileds[0].DisplayName));
                        }
                    }

                    CurrentView.ShowProgress(80, Framework.Resource.SR.GetResource("正在刷新当前会议..."), true);
                    Framework.ApplicationFramework.ChangeCurrentEvent(newEvent);

                    this.CurrentEntity.ObjectEvent = newEvent;
                    if (CurrentEntity.JoinCate != null)
                    {
                        this.CurrentEntity.JoinCate = newEvent.JoinCates.FirstOrDefault(t => t.CateId == cateId);
                    }

                    CurrentView.ShowProgress(100, "", true);
                }).Completed(() =>
                {
                    Framework.ApplicationFramework.Notify("EventFieldChanged", new EventArgs());
                }).Run();
        }

        /// <summary>
        /// Raised from DoImport's Completed step once the import work has finished.
        /// </summary>
        public event EventHandler ImportSuccessed;

        /// <summary>
        /// 执行导入
        /// </summary>
        public void DoImport()
        {
            // Everything from merging to reloading runs inside an
            // EventDiffDataSynchronizerSuspender scope, which is disposed when the block ends.
            this.WorkExecuter.Process(() =>
            {
                ShowProgress(10, Framework.Resource.SR.GetResource("正在锁定数据..."), true);
                using (var diffSynchronizerSuspender = new EventDiffDataSynchronizerSuspender())
                {
                    ShowProgress(20, Framework.Resource.SR.GetResource("正在组织要导入的数据..."), true);
                    var config = ImportView.CurrentEntity;

                    var joins = new List<CLEventUserJoin>();

                    // Merging copies only fields that are marked for import and actually matched
                    // to an event field.
                    var matchFields = config.FieldMatchInfos.Where(t => t.IsImport && t.MatchedField != null).Select(t => t.MatchedField).ToList();
                    // Each key is a join read from the file; a non-null value is the existing join
                    // it matches, which is merged with the key, while a null value means the key
                    // is imported as a new join. When RealCanImportJoins is null, nothing is
                    // imported.
                    foreach (var item in config.RealCanImportJoins ?? new Dictionary<CLEventUserJoin, CLEventUserJoin>())
                    {
                        if (item.Value != null)
                        {
                            var mergeJoin = item.Key.MergeJoin(item.Value, matchFields);
                            joins.Add(mergeJoin);
                        }
                        else
                        {
                            joins.Add(item.Key);
                        }
                    }

                    this.Import(joins);

                    // Large imports, over 5000 joins, wait 3 seconds before the join list is
                    // downloaded again.
                    if (joins.Count > 5000)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }


                    var refreshedJoins = RefreshEventJoins();

                    // Sync status is refreshed from the reloaded list, not from the joins that
                    // were submitted.
                    diffSynchronizerSuspender.RefreshJoinDataSyncStatus(Framework.ApplicationFramework.CurrentEvent.EventId, refreshedJoins);

                    // The count in the notification is the number of joins submitted, which can
                    // differ from the number in the reloaded list.
                    Framework.ApplicationFramework.Notify("ImportJoinCompleted", new Framework.EventArgs.ImportJoinCompletedEventArgs(joins.Count, refreshedJoins));
                    EventJoinCountMonitor.DefaultMonitor.Refresh();
                }
            })
                .Completed(() =>
                {
                    if (this.ImportSuccessed != null)
                    {
                        this.ImportSuccessed(this, new EventArgs());
                    }
                }).Run();
        }

        /// <summary>
        /// Replaces the locally held joins with a fresh download for the current event. Any failure
        /// is logged and an empty or partial list is returned instead of an exception.
        /// </summary>
        private List<CLEventUserJoin> RefreshEventJoins()
        {
            var ownerJoins = new List<CLEventUserJoin>();

            ShowProgress(70, Framework.Resource.SR.GetResource("正在刷新数据..."), true);
            try
            {
                // The count monitor is suspended while the list is cleared and reloaded, and the
                // finally block restarts it even when the download fails.
                EventJoinCountMonitor.DefaultMonitor.Suspend();

                var joinInterface = Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();

                // Progress drops back to 0 for the clear and download sub-steps after reporting
                // 70.
                ShowProgress(0, Framework.Resource.SR.GetResource("正在清除旧参会者名单数据..."), true);
                joinInterface.Clear();

                ShowProgress(0, Framework.Resource.SR.GetResource("正在下载新参会者名单数据..."), true);
                var joins = joinInterface.RefreshEventJoins(Framework.ApplicationFramework.CurrentEvent.EventId);
                if (joins != null)
                {
                    ownerJoins.AddRange(joins);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                EventJoinCountMonitor.DefaultMonitor.Restart();
            }

            return ownerJoins;
        }

        /// <summary>
        /// Uploads the joins through JoinImportWorker in batches of
        /// Framework.Builtin.ImportUploadBatchSize; DoWorker is called directly on the current work
        /// thread.
        /// </summary>
        private void Import(List<CLEventUserJoin> joins)
        {
            ShowProgress(40, Framework.Resource.SR.GetResource("正在执行导入操作..."), true);
            var importWorker = new JoinImportWorker(joins, Framework.Builtin.ImportUploadBatchSize);
            importWorker.DoWorker();
        }

        public event EventHandler ReadAndValidateDataCompleted;

        /// <summary>
        /// Starts ImportJoinProcessorV1 on the config, optionally backs up the event's joins while
        /// it runs, then polls every 50 ms until the processor reports completion.
        /// </summary>
        public void ReadAndValidateData()
        {
            this.WorkExecuter.Process(() =>
            {
                var processor = new ImportJoinProcessorV1(CurrentEntity);

                ShowProgress(0, Framework.Resource.SR.GetResource("正在初始化读取器..."), true);
                // During a backup the processor's own progress is switched off, so the backup
                // message stays visible; it is switched back on once the backup succeeds.
                processor.HandleProgressReport = !CurrentEntity.IsBackupJoins;
                processor.StartProcess();

                if (CurrentEntity.IsBackupJoins)
                {
                    try
                    {
                        ShowProgress(0, Framework.Resource.SR.GetResource("正在备份数据..."), true);
                        //备份数据
                        this.EventJoinInterface.BackupEventJoins(Framework.ApplicationFramework.CurrentEvent.EventId);

                        processor.HandleProgressReport = true;
                    }
                    catch (Exception exi)
                    {
                        // A failed backup stops the processor and shows the backup error on the UI
                        // thread; ReadAndValidateDataCompleted is not raised.
                        Logger.Error<ImportEventJoinV1Presenter>(exi);
                        processor.StopProcess();
                        ShowProgress(100, "", true);
                        Thread.Sleep(500);
                        this.ImportView.UiInvoke.Invoke(() =>
                        {
                            this.ImportView.ShowBackupJoinsErrorMessage(exi);
                        });

                        return;
                    }
                }


                while (!processor.IsProcessCompleted)
                {
                    System.Threading.Thread.Sleep(50);
                }

                ShowProgress(100, "", true);
                // An out-of-memory read is shown as a file-too-large error; any other read
                // exception is thrown again inside the Process body.
                if (processor.ReadDataException != null)
                {
                    if (processor.ReadDataException is OutOfMemoryException)
                    {
                        SignIn.Common.Logger.Error(processor.ReadDataException);
                        ImportView.ShowError(SignIn.Framework.Resource.SR.GetResource("读取文件失败，文件过大或者文件行过多，请检查文件！"), "错误");
                    }
                    else
                    {
                        throw processor.ReadDataException;
                    }
                }
                else
                {
                    // The completion event is raised from inside the Process body, not through
                    // UiInvoke.
                    this.OnReadAndValidateDataCompleted(new EventArgs());
                }
            }).Run();
        }

        /// <summary>
        /// Raises ReadAndValidateDataCompleted when there are subscribers; derived presenters can
        /// override this to react before or instead of raising it.
        /// </summary>
        protected virtual void OnReadAndValidateDataCompleted(EventArgs e)
        {
            if (this.ReadAndValidateDataCompleted != null)
            {
                this.ReadAndValidateDataCompleted(this, e);
            }
        }
    }
}

/*
 * Drives a step-by-step wizard that imports event participants from a CSV or Excel file, keeping
 * all progress on one ImportEventJoinMatchLog entity that the view holds. DoInitView creates that
 * entity, SelectImportFileCompleted reads and checks the header row and seeds MatchResult with one
 * unmatched entry per title, and AddNewField or AddNewFields create missing fields on the event
 * and swap in the refreshed event. SaveMatchFieldsResult then hands the mapping to an
 * ImportJoinProcessor, whose completion stores ProcessResult. The repeat-handling and
 * list-building methods read that result, and Save refreshes the participant list and announces
 * completion. Long steps run inside WorkExecuter.Process with a Completed continuation that
 * advances the view or sends a notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Data;
using System.Text;
using SignIn.ViewInterfaces;
using SignIn.Entity;
using SignIn.Core.Interface;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Common.Enums;
using static SignIn.Common.Regexs;
using SignIn.Framework.Exceptions;
using SignIn.Common;
using System.Threading;
using SignIn.Framework.Constants;
using SignIn.Framework.Helper;
using SignIn.Framework.DataSynchronizer;

namespace SignIn.Presenters
{
    /// <summary>
    /// Presenter whose base is typed to ImportEventJoinMatchLog; the constructor supplies the view
    /// and the import log model, and every public method reads or updates the entity through
    /// CurrentEntity.
    /// </summary>
    public class ImportEventJoinPresenter : AbstractPresenterBase<ImportEventJoinMatchLog>
    {
        /// <summary>
        /// Created on the first SaveMatchFieldsResult call and reused after that, so its
        /// ProcessCompleted handler is attached only once.
        /// </summary>
        private ImportJoinProcessor _processor;
        public const string ColumnLineNoHeaderText = "所在行号";// "LineNo";

        /// <summary>
        /// 手机号码重复，却导致姓名不一致的错误
        /// </summary>
        public const int MobileRepeatedErrorId = 1;

        /// <summary>
        /// 手机号码和姓名都已经存在的错误
        /// </summary>
        public const int MobileAndNameRepeatedErrorId = 2;

        /// <summary>
        /// 签到码存在
        /// </summary>
        public const int SignInCodeRepeatedErrorId = 3;

        /// <summary>
        /// The base receives the IImportEventJoinMatchLogModel as its model, while the event-join
        /// model is fetched separately and kept in EventJoinInterface.
        /// </summary>
        public ImportEventJoinPresenter(IImportEventJoinView view) : base(view, BusinessInterfaceVisitor.GetInterface<IImportEventJoinMatchLogModel>())
        {
            this.EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }

        protected IEventJoinModel EventJoinInterface { get; private set; }

        /// <summary>
        /// Hides the base property with `new` and casts it to the narrower wizard view type so that
        /// wizard-specific calls such as ShowProgress and ToNextStep are available.
        /// </summary>
        protected new IImportEventJoinView CurrentView
        {
            get { return (IImportEventJoinView)base.CurrentView; }
        }

        protected new IImportEventJoinMatchLogModel CurrentModel
        {
            get { return (IImportEventJoinMatchLogModel)base.CurrentModel; }
        }

        /// <summary>
        /// Must run before any other step, because every later method dereferences CurrentEntity;
        /// the entity is bound to the application's current event and starts at the Welcome step.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            var entity = this.CurrentModel.Create();
            entity.ObjectEvent = ApplicationFramework.CurrentEvent;
            entity.ActivedStep = ImportJoinStep.Welcome;
            this.CurrentView.CurrentEntity = entity;
        }
        /// <summary>
        /// Reads through the view on every access instead of caching, so an entity later assigned
        /// to the view is the one used.
        /// </summary>
        protected ImportEventJoinMatchLog CurrentEntity { get { return this.CurrentView.CurrentEntity; } }

        /// <summary>
        /// Reads the selected file's header row, records the titles and moves the view to the next
        /// step; a read or check failure is raised as SignInBaseException after the progress bar
        /// reaches 100.
        /// </summary>
        public void SelectImportFileCompleted()
        {
            WorkExecuter.Process(
               () =>
               {
                   // Reset first so titles from a previously selected file do not linger in the
                   // mapping.
                   this.CurrentEntity.MatchResult = new Dictionary<string, CLEventUserJoinField>();
                   this.CurrentView.ShowProgress(10, SR.GetResource("正在读取标题信息..."));
                   IList<string> sourceTitles;
                   string errMessage;
                   if (this.CheckSourceFileAndGetTitles(this.CurrentEntity.SourceFileName, out sourceTitles, out errMessage))
                   {
                       this.CurrentEntity.SourceTitles = sourceTitles;
                       foreach (var title in sourceTitles)
                       {
                           // Each title maps to null, meaning not yet matched to a field; keys are
                           // unique because duplicate titles were already rejected.
                           this.CurrentEntity.MatchResult.Add(title, null);
                       }
                   }
                   this.CurrentView.ShowProgress(100);
                   if (!string.IsNullOrEmpty(errMessage))
                   {
                       Thread.Sleep(200);
                       throw new SignInBaseException(errMessage);
                   }
               }
               ).Completed(
               () =>
               {
                   this.CurrentView.ToNextStep();
               }).Run();
        }

        /// <summary>
        /// 获取文件的全部title
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool CheckSourceFileAndGetTitles(string fileName, out IList<string> titles, out string errMessage)
        {
            // Both out values are set before any return, so callers always get a non-null list; on
            // every failure after titles were added the list is cleared.
            titles = new List<string>();
            errMessage = "";
            if (string.IsNullOrEmpty(fileName))
            {
                errMessage = SR.GetResource("请先选择要导入的文件！");
                return false;
            }
            if (!File.Exists(fileName))
            {
                errMessage = SR.GetResource("请确认要导入的文件是否存在，文件可能已经被删除了！");
                return false;
            }

            List<object> titleObjs = new List<object>();
            string sheetName = "";
            // Upper-casing the extension lets ".csv" and ".CSV" both match the upper-case FileType
            // constants.
            string fileExtension = Path.GetExtension(fileName).ToUpper();
            try
            {
                if (fileExtension == FileType.CsvFileExtensionUpper)
                {
                    // CSV files are decoded as GBK, and only the first row is read as the header.
                    using (CSVReader reader = new CSVReader(new StreamReader(fileName, Encoding.GetEncoding("gbk"))))
                    {
                        titleObjs = reader.ReadRow();
                    }
                }
                else if (fileExtension == FileType.Excel2003FileExtensionUpper || fileExtension == FileType.Excel2007FileExtensionUpper)
                {
                    NPOI.SS.UserModel.IWorkbook wb;
                    // The stream is closed once the workbook has been built; only the first sheet
                    // is used, and its name is kept for the empty-header message.
                    using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        wb = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                    }
                    var ws = wb.GetSheetAt(0);
                    sheetName = ws.SheetName;
                    var firstRowNum = ws.FirstRowNum;
                    if (firstRowNum >= 0)
                    {
                        var firstRow = ws.GetRow(firstRowNum);
                        int emptyCellCount = 0;
                        // Scans from FirstCellNum up to but not including LastCellNum. Blank cells
                        // are skipped, and the second blank ends the scan, because the counter is
                        // never reset. For headers A, "", B, "", C the result is A and B, and C is
                        // dropped.
                        for (var columnIndex = firstRow.FirstCellNum; columnIndex < firstRow.LastCellNum; columnIndex++)
                        {
                            var curCell = firstRow.GetCell(columnIndex);
                            if (curCell == null || string.IsNullOrEmpty(curCell.ToString()))
                            {
                                emptyCellCount++;
                                if (emptyCellCount >= 2)
                                {
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            titleObjs.Add(curCell.ToString());
                        };
                    }
                }
                else
                {
                    errMessage = SR.GetResource("无效的文件类型！");
                    return false;
                }
            }
            catch (OutOfMemoryException ex)
            {
                Logger.Error(ex);
                errMessage = SR.GetResource("读取文件失败，文件过大或者文件行过多，请检查文件！");
                return false;
            }
            catch (IOException ex)
            {
                errMessage = SR.GetResource("读取文件失败，请检查文件是否已经打开，如果文件已经打开，请关闭文件！");
                Logger.Error(ex);
                return false;
            }
            catch (UriFormatException ex)
            {
                Logger.Error(ex);
                // Only for .xlsx files does the message suggest saving in the older .xls format.
                if (fileExtension == FileType.Excel2007FileExtensionUpper)
                {
                    errMessage = SR.GetResource("文件读取错误，文件中可能包含无效的链接！您可以尝试将文件另存为低版本的Excel文件(扩展名为.xls)");
                }
                else
                {
                    errMessage = SR.GetResource("文件读取错误，文件中可能包含无效的链接！");
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Any other failure passes the exception's own message through to the user.
                errMessage = ex.Message;
                return false;
            }

            // The sheet name is appended only for Excel files, so the user can see which sheet was
            // read when the header row is empty.
            if (titleObjs == null || titleObjs.Count <= 0)
            {
                var msg = string.IsNullOrEmpty(sheetName) ? SR.GetResource("文件中没有内容，或者第一行没有包含标题！") : SR.GetResource("文件中没有内容，或者第一行没有包含标题！\r\n\r\n注意：当前读取到的第一个Sheet名称为【") + sheetName + SR.GetResource("】");
                errMessage = msg;
                return false;
            }
            // Title checking fills the range from 50 to 90 percent of the progress bar.
            this.CurrentView.ShowProgress(50, SR.GetResource("正在检测标题信息..."));
            for (int columnIndex = 0; columnIndex < titleObjs.Count; columnIndex++)
            {
                // CSV blank headers are not skipped during reading, so they are rejected here with
                // a 1-based column number.
                if (titleObjs[columnIndex] == null || string.IsNullOrEmpty(titleObjs[columnIndex].ToString()))
                {
                    errMessage = string.Format(SR.GetResource("第{0}列标题无效！"), columnIndex + 1);
                    titles.Clear();
                    return false;
                }
                // Titles are trimmed and line breaks inside a header cell are replaced with
                // spaces; duplicate detection below compares these normalized forms.
                var title = titleObjs[columnIndex].ToString().Trim().Replace(KeyChars.EnterNewLine, " ").Replace(KeyChars.Enter.ToString(), " ").Replace(KeyChars.NewLine, " ");
                if (titles.Contains(title))
                {
                    // Both column numbers are 1-based; IndexOf finds the earlier column that holds
                    // the same normalized title.
                    errMessage = string.Format(SR.GetResource("第{0}列标题与第{1}列标题重复，重复名称[{2}]！"), columnIndex + 1, titles.IndexOf(title) + 1, title);
                    titles.Clear();
                    return false;
                }
                titles.Add(title);
                // For 10 titles at columnIndex 5 the progress is 50 + (5 / 10 × 40) = 70.
                this.CurrentView.ShowProgress(50 + (int)((double)columnIndex / titleObjs.Count * 40), SR.GetResource("正在检测标题信息..."));
            }
            return true;
        }

        /// <summary>
        /// Creates one field on the current participant category, then swaps the refreshed event
        /// into both the application and the entity. EventFieldChanged is sent from the Completed
        /// continuation.
        /// </summary>
        public void AddNewField(string fieldName, string displayName)
        {
            WorkExecuter.Process(
               () =>
               {
                   this.CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在保存新字段[{0}]..."), displayName));
                   var evt = this.CurrentModel.AddEventNewField(this.CurrentEntity.ObjectEvent.EventId, this.CurrentEntity.JoinCate.CateId, fieldName, displayName);

                   // If the returned event does not yet list the new field, the event is reloaded,
                   // at most twice; if the field is still missing, the method continues without
                   // raising an error.
                   if (evt.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                   {
                       evt = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);//重新刷新会议信息防止更新后字段丢失
                   }
                   if (evt.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                   {
                       evt = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);//重新刷新会议信息防止更新后字段丢失
                   }
                   ApplicationFramework.ChangeCurrentEvent(evt);
                   this.CurrentEntity.ObjectEvent = evt;
                   // JoinCate is looked up again by CateId in the new event, so the entity points
                   // to the category object that belongs to the event now in use.
                   this.CurrentEntity.JoinCate = this.CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault(t => t.CateId == this.CurrentEntity.JoinCate.CateId);
                   this.CurrentView.ShowProgress(100);
               }
               ).Completed(
               () =>
               {
                   ApplicationFramework.Notify(DispatcherKeys.EventFieldChanged, EventArgs.Empty);
               }).Run();
        }

        /// <summary>
        /// Saves all newly matched fields in one call. A null result falls back to reloading the
        /// event, and any field still missing is checked once more after another reload.
        /// </summary>
        public void AddNewFields(IList<CLEventUserJoinField> fields)
        {
            WorkExecuter.Process(
               () =>
               {
                   var fieldTerms = new List<KeyValuePair<string, string>>();
                   foreach (var field in fields)
                   {
                       fieldTerms.Add(new KeyValuePair<string, string>(field.FieldName, field.DisplayName));
                   }
                   this.CurrentView.ShowProgress(40, SR.GetResource("正在保存新匹配的字段..."));
                   var evt = this.EventInterface.UpdateEventJoinCateFields(this.CurrentEntity.ObjectEvent.EventId, this.CurrentEntity.JoinCate.CateId, fieldTerms);
                   this.CurrentView.ShowProgress(60, SR.GetResource("正在获取新保存的字段..."));
                   evt = evt ?? this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);//重新刷新会议信息防止更新后字段丢失


                   var fieldNames = evt.Fields.Select(t => t.FieldName).ToList();
                   // Fields are compared by FieldName only; any requested name absent from the
                   // event's field list counts as lost.
                   List<CLEventUserJoinField> loseFields = fields.Where(t => !fieldNames.Contains(t.FieldName)).ToList();
                   if (loseFields.Count > 0)
                   {
                       this.CurrentView.ShowProgress(70, SR.GetResource("正在尝试重新获取新保存的字段..."));
                       evt = this.EventInterface.RefrshEventInfo(this.CurrentEntity.ObjectEvent.EventId, false);//重新刷新会议信息防止更新后字段丢失
                       fieldNames = evt.Fields.Select(t => t.FieldName).ToList();
                       loseFields = fields.Where(t => !fieldNames.Contains(t.FieldName)).ToList();
                       if (loseFields.Count > 0)
                       {
                           // Only the first lost field is named in the error, even if several are
                           // missing.
                           throw new SignInBaseException(string.Format(SR.GetResource("新建字段[{0}]保存失败！"), loseFields[0].DisplayName));
                       }
                   }


                   this.CurrentView.ShowProgress(80, SR.GetResource("正在刷新当前会议..."));
                   ApplicationFramework.ChangeCurrentEvent(evt);
                   this.CurrentEntity.ObjectEvent = evt;
                   // JoinCate is looked up again by CateId in the refreshed event, the same way as
                   // in AddNewField.
                   this.CurrentEntity.JoinCate = this.CurrentEntity.ObjectEvent.JoinCates.FirstOrDefault(t => t.CateId == this.CurrentEntity.JoinCate.CateId);
                   this.CurrentView.ShowProgress(100);
               }
               ).Completed(
               () =>
               {
                   ApplicationFramework.Notify(DispatcherKeys.EventFieldChanged, EventArgs.Empty);
               }).Run();
        }

        /// <summary>
        /// Stores the user's title-to-field mapping and starts processing. The result arrives later
        /// through processor_ProcessCompleted, not as a return value.
        /// </summary>
        public void SaveMatchFieldsResult(IDictionary<string, CLEventUserJoinField> result)
        {
            this.CurrentEntity.MatchResult = result;
            if (this._processor == null)
            {
                this._processor = new ImportJoinProcessor(this.CurrentView);
                this._processor.ProcessCompleted += processor_ProcessCompleted;
            }
            this._processor.StartProcess();
        }

        /// <summary>
        /// The sender is the shared processor; its result becomes the entity's ProcessResult, which
        /// the repeat-handling and list-building steps then read.
        /// </summary>
        private void processor_ProcessCompleted(object sender, EventArgs e)
        {
            var processor = (ImportJoinProcessor)sender;
            this.CurrentEntity.ProcessResult = processor.GetProcessResult();
            this.CurrentView.ProcessDataCompleted();
        }
        /// <summary>
        /// 校验错误性数据
        /// </summary>
        /// <param name="sourceJoins"></param>
        /// <param name="fields"></param>
        /// <param name="mailErrorJoins"></param>
        /// <param name="mobileRepeatJoins"></param>
        /// <returns></returns>
        private IList<CLEventUserJoin> CheckErrorData(IList<CLEventUserJoin> sourceJoins, IList<CLEventUserJoinField> fields, out IList<CLEventUserJoin> mailErrorJoins, out IDictionary<string, IList<CLEventUserJoin>> mobileRepeatJoins)
        {
            if (fields == null)
            {
                throw new ArgumentNullException("fields");
            }
            var emailJoins = new List<CLEventUserJoin>();
            mailErrorJoins = new List<CLEventUserJoin>();
            mobileRepeatJoins = new Dictionary<string, IList<CLEventUserJoin>>();
            return emailJoins;
        }

        private bool IsMailInvaild(string mail)
        {
            if (string.IsNullOrEmpty(mail))
            {
                return false;
            }
            return !EmailRegex.IsMatch(mail);
        }

        /// <summary>
        /// Requires ProcessResult to be set already; an empty or null decision set is reported to
        /// the user and the wizard stays on the current step.
        /// </summary>
        public void SaveRepeatDataHandleResult(IDictionary<string, IList<CLEventUserJoin>> result)
        {
            if (result == null || result.Count <= 0)
            {
                this.CurrentView.ShowError(SR.GetResource("重复数据处理结果无效！"), "错误");
                return;
            }
            this.CurrentEntity.ProcessResult.RepeatJoinsHandleResult = result;
            this.CurrentView.ToNextStep();
        }

        /// <summary>
        /// Keeps every repeat group as it is, keyed by RepeatKey; ToDictionary needs those keys to
        /// be distinct.
        /// </summary>
        public void IgnoreRepeatDataHandle()
        {
            this.CurrentEntity.ProcessResult.RepeatJoinsHandleResult = this.CurrentEntity.ProcessResult.RepeatJoins.ToDictionary(t => t.Key.RepeatKey, t => t.Value);
            this.CurrentView.ToNextStep();
        }

        public void DoBuildImportJoinList()
        {
            // Asking for page 1 with a page size equal to the total count returns every importable
            // join in a single list.
            this.CurrentEntity.ImportUserJoins = this.CurrentEntity.ProcessResult.GetCanImportJoinsByPage(1, this.CurrentEntity.ProcessResult.GetAllCanImportJoinsCount());
            this.CurrentView.ToNextStep();
        }

        /// <summary>
        /// Passes the joins straight to the model with no progress reporting or exception handling.
        /// </summary>
        public void DoImport(IList<CLEventUserJoin> joins)
        {
            this.CurrentModel.ImportEventJoins(joins);
        }

        /// <summary>
        /// 当导入成功后触发
        /// </summary>
        public event EventHandler OnImportSuccessed;

        /// <summary>
        /// Runs after the import: it reloads the participant list while an
        /// EventDiffDataSynchronizerSuspender is in scope, sends ImportJoinCompleted with the
        /// import count and the downloaded rows, and refreshes the participant count monitor.
        /// OnImportSuccessed is raised from the Completed continuation.
        /// </summary>
        public void Save()
        {
            WorkExecuter.Process(
                () =>
                {
                    ShowProgress(0, SR.GetResource("正在刷新会议数据..."));
                    // The count is read before ProcessResult is cleared below, because the
                    // completion notification still needs it.
                    var impcount = this.CurrentEntity.ProcessResult.GetAllCanImportJoinsCount();
                    // When more than 5000 joins were importable, the method waits five seconds
                    // before refreshing.
                    if (impcount > 5000)
                    {
                        Thread.Sleep(5000);
                    }
                    // After this point the repeat-handling and list-building methods can no longer
                    // be used, because they dereference ProcessResult.
                    this.CurrentEntity.ProcessResult = null;
                    try
                    {
                        List<CLEventUserJoin> droplist = new List<CLEventUserJoin>();
                        using (var suspender = new EventDiffDataSynchronizerSuspender())
                        {
                            var objInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                            ShowProgress(0, SR.GetResource("正在下载新参会者名单数据..."));
                            var droplist1 = objInterface.RefreshEventJoins(ApplicationFramework.CurrentEvent.EventId);
                            // A null result from the refresh is treated as an empty list.
                            if (droplist1 != null)
                            {
                                droplist.AddRange(droplist1);
                            }
                            suspender.Dispose();
                        }
                        ApplicationFramework.Notify(DispatcherKeys.ImportJoinCompleted, new SignIn.Framework.EventArgs.ImportJoinCompletedEventArgs(impcount, droplist));
                        Monitors.EventJoinCountMonitor.DefaultMonitor.Refresh();
                    }
                    catch (Exception ex)
                    {
                        // A refresh failure is logged and reported as "import succeeded, download
                        // failed" and is not rethrown.
                        Logger.Error(ex);
                        this.CurrentView.ShowError(SR.GetResource("导入数据成功，下载参会者名单失败，请手动同步数据！"), "错误");
                    }
                })
                .Completed(() =>
                    {
                        if (OnImportSuccessed != null)
                        {
                            OnImportSuccessed(this, EventArgs.Empty);
                        }
                    }, false)
                .Run();


        }

    }
}

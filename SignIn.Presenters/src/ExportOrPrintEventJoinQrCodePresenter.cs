/*
 * Exports or prints QR codes and barcodes for an event, either for registered participants or for
 * a requested number of new random seven-digit sign-in codes. Registered participants are read
 * page by page through the event-join model using the view's current filter. Export paths run as
 * WorkExecuter background work, save one JPEG per participant or code into the view's export
 * directory, report progress through ShowProgress and finish with view.ExportCompleted. Printing
 * goes through the view's PrintDocument: Print attaches one BeginPrint/PrintPage handler pair,
 * fills a shared waiting list in the background and then starts the job. BeginPrint resets the
 * page counter, and PrintPage draws a grid of cells from that list until it is used up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Constants;
namespace SignIn.Presenters
{
	/// <summary>
	/// 导出或打印参会者二维码的Presenter
	/// </summary>
	public class ExportOrPrintEventJoinQrCodePresenter : AbstractBrowsePresenter<CLEvent>
	{
        private const int ExprotDefaultTitleHeigth = 50;
        private const int PrintDefaultTilteHeight = 20;

        /// <summary>
        /// Every other member casts CurrentView back to IExportOrPrintQrCodeView, so the view
        /// passed here must implement that interface.
        /// </summary>
        public ExportOrPrintEventJoinQrCodePresenter(IExportOrPrintQrCodeView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IEventModel>())
        { }

        /// <summary>
        /// Resolved through BusinessInterfaceVisitor on each access rather than held in a field.
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>(); }
        }

        /// <summary>
        /// Uses the same filter-based count that the export and print paths use to size their
        /// paging.
        /// </summary>
        public long GetEventJoinCountByFilter(FilterCondition filterCondition)
        {
            return this.EventJoinInterface.GetListCountByFilter(filterCondition);
        }

        /// <summary>
        /// Chooses the export path from the view's IsRegister flag. Registered mode saves one QR
        /// image per matching participant; otherwise view.Count new random codes are generated.
        /// </summary>
        public void ExportQrCode()
        {
            if (((IExportOrPrintQrCodeView)this.CurrentView).IsRegister)
            {
                ExportRegisterQrCode();
            }
            else
            {
                ExportNotRegisterQrCode();
            }
        }
        /// <summary>
        /// Uses the same IsRegister dispatch as ExportQrCode, but produces barcode images at the
        /// requested width and height.
        /// </summary>
        public void ExportBarcodes(int width, int height)
        {
            if (((IExportOrPrintQrCodeView)this.CurrentView).IsRegister)
            {
                ExportRegisterBarcode(width, height);
            }
            else
            {
                ExportNotRegisterBarcode(width, height);
            }
        }
        /// <summary>
        /// Saves a barcode JPEG for each participant matching the view's filter, reading them page
        /// by page in background work. One participant's failure does not stop the run.
        /// </summary>
        private void ExportRegisterBarcode(int width, int height)
        {
            // Collects the participants whose image could not be created or saved, and hands them
            // to ExportCompleted when the work finishes.
            List<CLEventUserJoin> errorJoins = new List<CLEventUserJoin>();
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            WorkExecuter.Process(() =>
                {
                    this.CurrentView.ShowProgress(0, SR.GetResource("开始查询参会者..."), true);
                    long total = this.EventJoinInterface.GetListCountByFilter(view.CurrentCondition);
                    // Ceiling division. With a page size of 100, a total of 250 gives 2 + 1 = 3
                    // pages. A total of 0 gives 0 pages, so the loop is skipped and no progress
                    // division runs.
                    long pageCount = total / Builtin.DefaultReadLocalDataPageSize + (total % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);

                    int count = 0;
                    for (int i = 0; i < pageCount; i++)
                    {
                        // Page numbers passed to the model are 1-based, so i is shifted by one.
                        PagerDto<CLEventUserJoin> pager = this.EventJoinInterface.GetPagerByFilter(view.CurrentCondition, i + 1, Builtin.DefaultReadLocalDataPageSize);
                        if (pager != null && pager.Data != null && pager.Data.Any())
                        {
                            foreach (CLEventUserJoin eventUser in pager.Data)
                            {
                                try
                                {
                                    count++;
                                    // Progress is the running count as a percentage of the total.
                                    // For example, 25 of 200 gives 12. Both factors are widened to
                                    // long by total.
                                    this.CurrentView.ShowProgress((int)(count * 100 / total), string.Format(SR.GetResource("正在导出第{0}条数据..."), count), true);
                                    using (Image image = BarcodeHelper.CreateBarcodeImage(eventUser, view.Style, width, height))
                                    {
                                        // Each image is saved before the next name is picked.
                                        // Because of that, the existence check in GetSafeFileName
                                        // also separates participants whose fields produce the
                                        // same name within one run.
                                        string filename = GetSafeFileName(eventUser, view.Style, view.ExportDirPath);
                                        string filePath = Path.Combine(view.ExportDirPath, filename);
                                        image.Save(filePath, ImageFormat.Jpeg);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(new Exception(SR.GetResource("导出参会者条形码错误"), ex));
                                    errorJoins.Add(eventUser);
                                }
                            }
                            // Progress is pushed to 100 after each non-empty page of data, then
                            // climbs again with the next page's items.
                            this.CurrentView.ShowProgress(100, "", true);
                        }
                    }
                }).Completed(() =>
                {
                    // Runs after the background work and passes the failure list, which may be
                    // empty, to the view.
                    view.ExportCompleted(errorJoins);
                }, true).Run();
        }
        /// <summary>
        /// Generates view.Count distinct random sign-in codes, wraps each in a blank
        /// CLEventUserJoin and saves its barcode as code plus the default image extension. No
        /// participant data is read.
        /// </summary>
        private void ExportNotRegisterBarcode(int width, int height)
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            WorkExecuter.Process(() =>
            {
                Image logo;
                ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out logo);
                RandomNumberGenerator randomer = new RNGCryptoServiceProvider();
                List<string> existCodes = new List<string>();
                for (int i = 0; i < view.Count; i++)
                {
                    int c = i + 1;
                    this.CurrentView.ShowProgress(c * 100 / view.Count, string.Format(SR.GetResource("正在生成第{0}个二维码..."), c), true);
                    string code = NextSignInCode(randomer);
                    // Codes are redrawn until unseen in this run, so the files of one run never
                    // overwrite each other. The List lookup is linear, so the cost grows with the
                    // square of Count.
                    while (existCodes.Contains(code))
                    {
                        code = NextSignInCode(randomer);
                    }
                    existCodes.Add(code);
                    CLEventUserJoin eventUser = new CLEventUserJoin();
                    eventUser.SignInCode = code;
                    using (Image image = BarcodeHelper.CreateBarcodeImage(eventUser, view.Style, width, height))
                    {
                        string fileName = code + EventConstant.DefaultQrCodeImageExtension;
                        string filePath = Path.Combine(view.ExportDirPath, fileName);
                        image.Save(filePath, ImageFormat.Jpeg);
                    }
                }
            }).Completed(() =>
            {
                // There is no per-item error list on this path, so null is reported.
                view.ExportCompleted(null);
            }, true).Run();
        }

        /// <summary>
        /// Saves a QR-code JPEG, with the event logo, for each participant matching the view's
        /// filter. Paging, progress and per-item error handling follow ExportRegisterBarcode.
        /// </summary>
        private void ExportRegisterQrCode()
        {
            List<CLEventUserJoin> errorJoins = new List<CLEventUserJoin>();
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            WorkExecuter.Process(() =>
            {
                this.CurrentView.ShowProgress(0, "开始查询参会者...", true);
                long total = this.EventJoinInterface.GetListCountByFilter(view.CurrentCondition);
                long pageCount = total / Builtin.DefaultReadLocalDataPageSize + (total % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);
                int count = 0;
                Image logo;
                // The logo is loaded once before the loop and shared by every image of the run.
                ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out logo);
                for (int i = 0; i < pageCount; i++)
                {
                    PagerDto<CLEventUserJoin> pager = this.EventJoinInterface.GetPagerByFilter(view.CurrentCondition, i + 1, Builtin.DefaultReadLocalDataPageSize);
                    if (pager != null && pager.Data != null && pager.Data.Any())
                    {
                        foreach (CLEventUserJoin eventUser in pager.Data)
                        {
                            try
                            {
                                count++;
                                this.CurrentView.ShowProgress((int)(count * 100 / total), string.Format(SR.GetResource("正在导出第{0}条数据..."), count), true);
                                using (Bitmap image = BarcodeHelper.CreateQrCodeImage(eventUser, view.Style, logo))
                                {
                                    string filename = GetSafeFileName(eventUser, view.Style, view.ExportDirPath);
                                    string filePath = Path.Combine(view.ExportDirPath, filename);
                                    image.Save(filePath, ImageFormat.Jpeg);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(new Exception(SR.GetResource("导出参会者二维码错误"), ex));
                                errorJoins.Add(eventUser);
                            }
                        }
                        this.CurrentView.ShowProgress(100, "", true);
                    }
                }
            }).Completed(() =>
            {
                view.ExportCompleted(errorJoins);
            }, true).Run();
        }

        /// <summary>
        /// Builds a file name from up to two configured participant fields, joined with an
        /// underscore. It falls back to the participant's uuid when both are absent or empty.
        /// Characters that Windows rejects in file or path names are replaced with spaces. A
        /// counter suffix is added while a file of that name already exists in dir.
        /// </summary>
        private string GetSafeFileName(CLEventUserJoin join, QrCodeStyle style, string dir)
        {
            string nameOrginal = "";
            if (style.FileNameFristField != null)
            {
                object value1 = join.GetEventJoinFieldValue(style.FileNameFristField, true);
                // When the current user or a partial-client spot hides full mobile numbers, the
                // number is masked first. The mask characters '*' become '_' so they survive the
                // invalid-character pass as underscores instead of spaces.
                if(style.FileNameFristField.FieldName == "Mobile" || style.FileNameFristField.FieldName == "Mobile2")
                {
                    if (ApplicationFramework.CurrentUser.InvisibleFullMobile || 
                        (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                    {
                        value1 = Security.SpecHandleMobile(value1 + "").Replace('*', '_');
                    }
                }
                // A null field value formats as an empty string, which lets the later fallback
                // apply.
                nameOrginal = string.Format("{0}", value1);
            }
            if (style.FileNameSecondField != null)
            {
                object value2 = join.GetEventJoinFieldValue(style.FileNameSecondField, true);
                if (style.FileNameSecondField.FieldName == "Mobile" || style.FileNameSecondField.FieldName == "Mobile2")
                {
                    if (ApplicationFramework.CurrentUser.InvisibleFullMobile || 
                        (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                    {
                        value2 = Security.SpecHandleMobile(value2 + "").Replace('*', '_');
                    }
                }
                // The second value is joined with an underscore only when the first produced text.
                // For example, first "A" and second "B" give "A_B", while an empty first gives
                // just "B".
                if (!string.IsNullOrEmpty(nameOrginal))
                {
                    nameOrginal = string.Format("{0}_{1}", nameOrginal, value2);
                }
                else
                {
                    nameOrginal = string.Format("{0}", value2);
                }
            }
            if (string.IsNullOrEmpty(nameOrginal))
            {
                // Reached when neither field is configured or both formatted to empty text.
                nameOrginal = join.uuid;
            }

            // Every character in both invalid sets becomes a space, so the name can be combined
            // with dir safely.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                nameOrginal = nameOrginal.Replace(c, ' ');
            }
            foreach (char c in Path.GetInvalidPathChars())
            {
                nameOrginal = nameOrginal.Replace(c, ' ');
            }
            string namefinal = nameOrginal + EventConstant.DefaultQrCodeImageExtension;
            bool exists = File.Exists(Path.Combine(dir, namefinal));
            int cnt = 0;
            // Probes name(1), name(2) and so on. If "A_B" plus the extension exists, the next try
            // is "A_B(1)" plus the extension, until a free name is found.
            while (exists)
            {
                cnt++;
                namefinal = string.Format("{0}({1}){2}", nameOrginal, cnt, EventConstant.DefaultQrCodeImageExtension);
                exists = File.Exists(Path.Combine(dir, namefinal));
            }
            return namefinal;
        }

        /// <summary>
        /// Generates view.Count distinct random codes and saves a not-registered QR image for each,
        /// with the logo. The QR content may be an extended URL, but the file name is always the
        /// bare code.
        /// </summary>
        private void ExportNotRegisterQrCode()
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            WorkExecuter.Process(() =>
            {
                Image logo;
                ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out logo);
                RandomNumberGenerator randomer = new RNGCryptoServiceProvider();
                List<string> existCodes = new List<string>();
                for (int i = 0; i < view.Count; i++)
                {
                    int c = i + 1;
                    this.CurrentView.ShowProgress(c * 100 / view.Count, string.Format(SR.GetResource("正在生成第{0}个二维码..."), c), true);
                    QrCodeStyle style = view.Style;
                    string code = NextSignInCode(randomer);
                    while (existCodes.Contains(code))
                    {
                        code = NextSignInCode(randomer);
                    }
                    existCodes.Add(code);
                    // The image encodes the extended URL when the style enables one. The file name
                    // below still uses the bare code.
                    using (Image image = BarcodeHelper.CreateNotRegisterQrCodeImage(TryGetExtendQrCode(code, style), style, logo))
                    {
                        string fileName = code + EventConstant.DefaultQrCodeImageExtension;
                        string filePath = Path.Combine(view.ExportDirPath, fileName);
                        image.Save(filePath, ImageFormat.Jpeg);
                    }
                }
            }).Completed(() =>
            {
                view.ExportCompleted(null);
            }, true).Run();
        }

        /// <summary>
        /// Returns a uniformly random seven-digit code from 1000000 to 9999998 using a
        /// cryptographic generator. Rejection sampling removes modulo bias: range is 8999999 and
        /// limit is 4294967295 - 1967772 = 4292999523. Any 32-bit draw at or above limit is
        /// retried. A draw of 9000000 gives 9000000 % 8999999 = 1, so the result is "1000001".
        /// </summary>
        private static string NextSignInCode(RandomNumberGenerator rng)
        {
            const uint range = 9999999 - 1000000;
            const uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (1000000 + value % range).ToString();
        }

        /// <summary>
        /// Returns the style's extend URL with the code filled in only when extension is enabled
        /// and the URL is non-empty. Otherwise the bare code is returned unchanged.
        /// </summary>
        private string TryGetExtendQrCode(string code, QrCodeStyle style)
        {
            if (style.EnableQrCodeExtend && !string.IsNullOrEmpty(style.QrCodeExtendUrl))
            {
                return SignInInputHelper.FormatQrCodeExtendUrl(style.QrCodeExtendUrl, code);
            }
            return code;
        }

        /// <summary>
        /// Participants to print in registered mode. LoadWaitingPrintJoins fills this list, and the
        /// registered print handlers read it by index.
        /// </summary>
        private readonly List<CLEventUserJoin> _waitingPrintJoins = new List<CLEventUserJoin>();
        /// <summary>
        /// Encoded strings to print in not-registered mode. Print's background work fills this
        /// list, and the not-registered print handlers read it.
        /// </summary>
        private readonly List<string> _waittingPrintCodes = new List<string>();
        /// <summary>
        /// 1-based number of the page being printed. BeginPrint resets it, and each PrintPage call
        /// advances it by one.
        /// </summary>
        private int _printingPageIndex = 0;
        /// <summary>
        /// Attaches the handler pair for the current mode, shows the print dialog and, on OK,
        /// copies the chosen printer settings. The waiting list is prepared in background work, and
        /// Completed then starts the print job.
        /// </summary>
        public void Print()
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            if (view.IsRegister)
            {
                // Both handler variants are removed before one is added. Removing a handler that
                // is not attached has no effect, so repeated calls and mode switches leave exactly
                // one BeginPrint and one PrintPage handler on the document.
                view.DefautPrintDocument.BeginPrint -= this.DefautPrintDocument_BeginPrint;
                view.DefautPrintDocument.BeginPrint -= this.DefautPrintDocument_NotRegister_BeginPrint;
                view.DefautPrintDocument.BeginPrint += this.DefautPrintDocument_BeginPrint;

                view.DefautPrintDocument.PrintPage -= this.DefautPrintDocument_PrintPage;
                view.DefautPrintDocument.PrintPage -= this.DefautPrintDocument_NotRegister_PrintPage;
                view.DefautPrintDocument.PrintPage += this.DefautPrintDocument_PrintPage;

                if (view.DefaultPrintDialog.ShowDialog((IWin32Window)this.CurrentView) == DialogResult.OK)
                {
                    view.DefautPrintDocument.PrinterSettings = view.DefaultPrintDialog.PrinterSettings;
                    // Print starts only after every matching participant has been loaded, because
                    // the page handlers index into _waitingPrintJoins.
                    WorkExecuter.Process(this.LoadWaitingPrintJoins).Completed(view.DefautPrintDocument.Print, true).Run();
                }
            }
            else
            {
                view.DefautPrintDocument.BeginPrint -= this.DefautPrintDocument_BeginPrint;
                view.DefautPrintDocument.BeginPrint -= this.DefautPrintDocument_NotRegister_BeginPrint;
                view.DefautPrintDocument.BeginPrint += this.DefautPrintDocument_NotRegister_BeginPrint;

                view.DefautPrintDocument.PrintPage -= this.DefautPrintDocument_PrintPage;
                view.DefautPrintDocument.PrintPage -= this.DefautPrintDocument_NotRegister_PrintPage;
                view.DefautPrintDocument.PrintPage += this.DefautPrintDocument_NotRegister_PrintPage;

                if (view.DefaultPrintDialog.ShowDialog((IWin32Window)this.CurrentView) == DialogResult.OK)
                {
                    view.DefautPrintDocument.PrinterSettings = view.DefaultPrintDialog.PrinterSettings;
                    // Builds view.Count distinct codes before printing. Codes are compared after
                    // URL extension, so uniqueness applies to the printed content.
                    WorkExecuter.Process(() =>
                    {
                        RandomNumberGenerator randomer = new RNGCryptoServiceProvider();
                        _waittingPrintCodes.Clear();
                        QrCodeStyle style = view.Style;
                        for (int i = 0; i < view.Count; i++)
                        {
                            string code = TryGetExtendQrCode(NextSignInCode(randomer), style);
                            while (_waittingPrintCodes.Contains(code))
                            {
                                code = TryGetExtendQrCode(NextSignInCode(randomer), style);
                            }
                            _waittingPrintCodes.Add(code);
                        }
                    }).Completed(view.DefautPrintDocument.Print, true).Run();
                }
            }
         }
        /// <summary>
        /// Clears and refills _waitingPrintJoins with every participant matching the view's filter,
        /// page by page, reporting progress from 10 up to 100.
        /// </summary>
        private void LoadWaitingPrintJoins()
        {
            _waitingPrintJoins.Clear();
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;

            CurrentView.ShowProgress(0, "开始查询参会者...", true);
            long total = this.EventJoinInterface.GetListCountByFilter(view.CurrentCondition);
            long pageCount = total / Builtin.DefaultReadLocalDataPageSize + (total % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);
            for (int i = 0; i < pageCount; i++)
            {
                PagerDto<CLEventUserJoin> pager = this.EventJoinInterface.GetPagerByFilter(view.CurrentCondition, i + 1, Builtin.DefaultReadLocalDataPageSize);
                if (pager != null && pager.Data != null && pager.Data.Any())
                {
                    _waitingPrintJoins.AddRange(pager.Data);
                    // Maps pages read onto a 10 to 100 scale. With 3 pages the steps are 40, 70
                    // and 100.
                    this.CurrentView.ShowProgress((int)((i + 1) * 90 / pageCount) + 10, string.Format(SR.GetResource("成功查询到{0}条参会者..."), _waitingPrintJoins.Count), true);
                }
            }
        }
        /// <summary>
        /// Resets the page counter so each print job starts from the first participant. The
        /// document name is set to the number of sheets needed.
        /// </summary>
        private void DefautPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            _printingPageIndex = 1;
            var style = view.Style;
            int pageColumn = style.LayoutType / 10;
            int pageRow = style.LayoutType % 10;
            int pageCount = pageColumn * pageRow;
            // Ceiling division by cells per sheet. A LayoutType of 23 gives 2 × 3 = 6 cells, so 13
            // participants need 2 + 1 = 3 sheets. A LayoutType with a zero digit gives 0 cells and
            // a division by zero.
            view.DefautPrintDocument.DocumentName = ((_waitingPrintJoins.Count / pageCount) + (_waitingPrintJoins.Count % pageCount > 0 ? 1 : 0)).ToString();
        }
        /// <summary>
        /// Draws one sheet as a grid. LayoutType's tens digit gives the rows and its units digit
        /// gives the columns. Each cell is a white bitmap holding a centred code image, with
        /// optional titles above and below, copied onto the page inside the margins.
        /// </summary>
        private void DefautPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            var style = view.Style;
            int pageRow = style.LayoutType / 10;
            int pageColumn = style.LayoutType % 10;
            // Margins are scaled by 3.78 and rounded up. For example, 10 becomes 37.8, which
            // becomes 38.
            int pageMarginTop = (int)Math.Ceiling((double)style.PageTop * 3.78);
            int pageMarginLeft = (int)Math.Ceiling((double)style.PageLeft * 3.78);
            int pageMarginBottom = (int)Math.Ceiling((double)style.PageBottom * 3.78);
            int pageMarginRight = (int)Math.Ceiling((double)style.PageRight * 3.78);
            int pageWidth = e.PageBounds.Width;
            int pageHeight = e.PageBounds.Height;
            // Integer division across the printable area. A width of 827 with 38 on each side and
            // 3 columns gives 751 / 3 = 250.
            int widthSingle = (pageWidth - pageMarginLeft - pageMarginRight) / pageColumn;
            int heightSingle = (pageHeight - pageMarginTop - pageMarginBottom) / pageRow;
            // The code takes 70% of the cell's shorter side. A 250 × 546 cell gives 175.
            double imageSize = (heightSingle > widthSingle ? widthSingle : heightSingle) * 0.7;
            if (style.ImageSize > 0)
            {
                // A positive ImageSize caps the size at ImageSize × 4.3. For example, 30 gives
                // 129, so a 175 would shrink to 129.
                double maxImageSize = (double)style.ImageSize * 4.3;
                imageSize = imageSize > maxImageSize ? maxImageSize : imageSize;
            }

            Image logo;
            ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out logo);
            logo = BarcodeHelper.GetSafeLogo(logo, (int)imageSize);
            // First list index on this sheet. Sheet 2 with 6 cells starts at index 6.
            int index = (_printingPageIndex - 1) * pageColumn * pageRow;
            for (int i = 0; i < pageRow; i++)
            {
                for (int j = 0; j < pageColumn; j++)
                {
                    if (index < _waitingPrintJoins.Count)
                    {
                        CLEventUserJoin join = _waitingPrintJoins[index];
                        Bitmap newImage = new Bitmap(widthSingle, heightSingle);
                        using (Graphics gSingle = Graphics.FromImage(newImage))
                        {
                            gSingle.FillRectangle(new SolidBrush(Color.White), 0, 0, newImage.Width, newImage.Height);
                            Bitmap barcode = null;
                            // Chooses between a QR code of the sign-in code, extended when
                            // configured, and a card code built from the whole participant record.
                            if (style.IsOnlyUseSignIn)
                            {
                                barcode = BarcodeHelper.CreateQRCode(TryGetExtendQrCode(join.SignInCode, style), (int)imageSize, true);
                            }
                            else
                            {
                                barcode = BarcodeHelper.CreateCardCode(join, (int)imageSize, (int)imageSize, true);
                            }
                            if (logo != null)
                            {
                                logo = BarcodeHelper.GetSafeLogo(logo, (int)imageSize);
                                using (var g = Graphics.FromImage(barcode))
                                {
                                    // The logo is centred horizontally on the code's real width
                                    // and vertically on imageSize.
                                    g.DrawImage(logo, new Point((barcode.Width - logo.Width) / 2, (int)(imageSize - logo.Height) / 2));
                                }
                            }

                            // Centres the code inside the cell. The titles below are positioned
                            // relative to x and y.
                            int x = (widthSingle - barcode.Width) / 2;
                            int y = (heightSingle - barcode.Height) / 2;
                            gSingle.DrawImage(barcode, new Point(x, y));

                            StringFormat sf = new StringFormat();
                            sf.Alignment = StringAlignment.Center;
                            sf.LineAlignment = StringAlignment.Near;
                            if (style.QrCodeTopTitleField != null)
                            {
                                // The top title's box ends 5 units above the code's top edge, and
                                // Far alignment sits the text at the bottom of the box, next to
                                // the code.
                                sf.LineAlignment = StringAlignment.Far;
                                object value1 = join.GetEventJoinFieldValue(style.QrCodeTopTitleField, true) ?? "";
                                if (!string.IsNullOrEmpty(value1 + ""))
                                {
                                    if (style.QrCodeTopTitleField.FieldName == "Mobile" || style.QrCodeTopTitleField.FieldName == "Mobile2")
                                    {
                                        if (ApplicationFramework.CurrentUser.InvisibleFullMobile || 
                                            (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                                        {
                                            // Masked numbers are printed as they come, with '*'
                                            // kept, since no file name is involved here.
                                            value1 = Security.SpecHandleMobile(value1 + "");
                                        }
                                    }
                                    var size = gSingle.MeasureString(value1.ToString(), style.QrCodeTopTitleFont);
                                    int topGap = y - (int)size.Height - 5;
                                    gSingle.DrawString(value1.ToString(), style.QrCodeTopTitleFont,
                                        new SolidBrush(style.QrCodeTopTitleForeColor), new RectangleF(x, topGap, (int)imageSize, size.Height + 5), sf);
                                }
                            }
                            if (style.QrCodeBottomTitleField != null)
                            {
                                // The bottom title's box starts at the code's lower edge, with
                                // text aligned to the top of the box.
                                sf.LineAlignment = StringAlignment.Near;
                                object value2 = join.GetEventJoinFieldValue(style.QrCodeBottomTitleField, true) ?? "";
                                if (!string.IsNullOrEmpty(value2 + ""))
                                {
                                    if (style.QrCodeBottomTitleField.FieldName == "Mobile" || style.QrCodeBottomTitleField.FieldName == "Mobile2")
                                    {
                                        if (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                                            (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                                        {
                                            value2 = Security.SpecHandleMobile(value2 + "");
                                        }
                                    }
                                    var size = gSingle.MeasureString(value2.ToString(), style.QrCodeBottomTitleFont);
                                    gSingle.DrawString(value2.ToString(), style.QrCodeBottomTitleFont,
                                       new SolidBrush(style.QrCodeBottomTitleForeColor), new RectangleF(x, y + barcode.Height, (int)imageSize, size.Height + 5), sf);
                                }
                            }
                        }
                        // Places the cell by its grid position, offset by the left and top
                        // margins.
                        int dx = (j * (widthSingle)) + pageMarginLeft;
                        int dy = (i * (heightSingle)) + pageMarginTop;
                        e.Graphics.DrawImage(newImage, new Point(dx, dy));
                        index++;
                    }
                    // Both loops stop as soon as the last item is placed, leaving the remaining
                    // cells of the final sheet blank.
                    if(index >= _waitingPrintJoins.Count)
                    {
                        break;
                    }
                }
                if(index >= _waitingPrintJoins.Count)
                {
                    break;
                }
            }
            // Asks for another sheet while items remain. The counter advances so the next call
            // starts after this sheet's items.
            e.HasMorePages = index < _waitingPrintJoins.Count;
            _printingPageIndex++;
        }
        /// <summary>
        /// Returns img itself when it is no wider than width. Otherwise it returns a new bitmap
        /// scaled down to that width with the aspect ratio kept.
        /// </summary>
        private Image CutImage(Image img, int width)
        {
            if(img.Width <= width)
            {
                return img;
            }
            // A 400 × 500 image cut to width 200 gets a height of 500 × 200 / 400 = 250.
            int height = img.Height * width / img.Width;
            Bitmap newImg = new Bitmap(width, height);
            using(Graphics g = Graphics.FromImage(newImg))
            {
                g.DrawImage(img, 0, 0, width, height);
            }
            return newImg;
        }
        /// <summary>
        /// Same reset and sheet count as the registered BeginPrint, but computed from
        /// _waittingPrintCodes.
        /// </summary>
        private void DefautPrintDocument_NotRegister_BeginPrint(object sender, PrintEventArgs e)
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            _printingPageIndex = 1;
            var style = view.Style;
            int pageColumn = style.LayoutType / 10;
            int pageRow = style.LayoutType % 10;
            int pageCount = pageColumn * pageRow;
            view.DefautPrintDocument.DocumentName = ((_waittingPrintCodes.Count / pageCount) + (_waittingPrintCodes.Count % pageCount > 0 ? 1 : 0)).ToString();
        }
        /// <summary>
        /// Same grid layout as the registered PrintPage, but each cell shows a not-registered QR
        /// image built from a prepared string, and no title text is drawn.
        /// </summary>
        private void DefautPrintDocument_NotRegister_PrintPage(object sender, PrintPageEventArgs e)
        {
            IExportOrPrintQrCodeView view = (IExportOrPrintQrCodeView)this.CurrentView;
            var style = view.Style;
            int pageRow = style.LayoutType / 10;
            int pageColumn = style.LayoutType % 10;
            int pageMarginTop = (int)Math.Ceiling((double)style.PageTop * 3.78);
            int pageMarginLeft = (int)Math.Ceiling((double)style.PageLeft * 3.78);
            int pageMarginBottom = (int)Math.Ceiling((double)style.PageBottom * 3.78);
            int pageMarginRight = (int)Math.Ceiling((double)style.PageRight * 3.78);
            int pageWidth = e.PageBounds.Width;
            int pageHeight = e.PageBounds.Height;
            int widthSingle = (pageWidth - pageMarginLeft - pageMarginRight) / pageColumn;
            int heightSingle = (pageHeight - pageMarginTop - pageMarginBottom) / pageRow;
            // Uses 80% of the cell's shorter side here, compared with 70% on the registered path.
            double imageSize = (heightSingle > widthSingle ? widthSingle : heightSingle) * 0.8;
            if (style.ImageSize > 0)
            {
                double maxImageSize = (double)style.ImageSize * 4.3;
                imageSize = imageSize > maxImageSize ? maxImageSize : imageSize;
            }

            Image logo;
            ApplicationFramework.CurrentEvent.TryLoadQrCodeLogo(out logo);
            logo = BarcodeHelper.GetSafeLogo(logo, (int)imageSize);
            int index = (_printingPageIndex - 1) * pageColumn * pageRow;
            for (int i = 0; i < pageRow; i++)
            {
                for (int j = 0; j < pageColumn; j++)
                {
                    if (index < _waittingPrintCodes.Count)
                    {
                        Bitmap newImage = new Bitmap(widthSingle, heightSingle);
                        using (Graphics gSingle = Graphics.FromImage(newImage))
                        {
                            gSingle.FillRectangle(new SolidBrush(Color.White), 0, 0, newImage.Width, newImage.Height);
                            Image barcode = BarcodeHelper.CreateNotRegisterQrCodeImage(_waittingPrintCodes[index], style, logo);
                            // Scales the generated image down when it is wider than the computed
                            // size, so it fits the cell.
                            barcode = CutImage(barcode, (int)imageSize);
                            int x = (widthSingle - barcode.Width) / 2;
                            int y = (heightSingle - barcode.Height) / 2;
                            gSingle.DrawImage(barcode, new Point(x, y));
                        }
                        int dx = (j * (widthSingle)) + pageMarginLeft;
                        int dy = (i * (heightSingle)) + pageMarginTop;
                        e.Graphics.DrawImage(newImage, new Point(dx, dy));
                        index++;
                    }
                    if (index >= _waittingPrintCodes.Count)
                    {
                        break;
                    }
                }
                if (index >= _waittingPrintCodes.Count)
                {
                    break;
                }
            }
            // More sheets are requested while codes remain. The counter moves on to the next block
            // of cells.
            e.HasMorePages = index < _waittingPrintCodes.Count;
            _printingPageIndex++;
        }
	}
}

// UcExportOrPrintQrCodeContainer: the QR code wizard's container (missing in the first commit) that UcConfigQrCode steps
// in, in its plainest working form on ExportOrPrintEventJoinQrCodePresenter: style (UcConfigQrCode; anonymous codes are
// exported or printed from there) -> for the joins of the list's condition, export to a folder or print.
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.ExportOrPrintQrCode
{
    public class UcExportOrPrintQrCodeContainer : UcBaseStepContainer, IExportOrPrintQrCodeView
    {
        private const int ConfigStep = 1;
        private const int OutputStep = 2;

        /// <summary>
        /// The condition becomes CurrentCondition; the output step counts joins by it and it is
        /// exposed to the presenter through the view.
        /// </summary>
        public UcExportOrPrintQrCodeContainer(FilterCondition condition)
        {
            CurrentCondition = condition;
            Presenter = new ExportOrPrintEventJoinQrCodePresenter(this);
            StepViews.Add(ConfigStep, new SubStep(() => new UcConfigQrCode(this)));
            // The output view comes from CreateOutputView, so the join count in its label is read
            // when that view is built, not when the container is constructed.
            StepViews.Add(OutputStep, new SubStep(CreateOutputView));
            // Skipped in the designer, so no step view or presenter call runs at design time.
            Load += (s, e) => { if (!DesignMode) ToStep(ConfigStep); };
        }

        public ExportOrPrintEventJoinQrCodePresenter Presenter { get; private set; }

        /// <summary>
        /// 导出或打印参会人员的二维码：人数、导出到文件夹、打印、上一步
        /// </summary>
        private ISubStepView CreateOutputView()
        {
            var view = new UcBaseSubStep();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
            bar.Controls.Add(new Label { Text = string.Format(SR.GetResource("共{0}位参会人员"), Presenter.GetEventJoinCountByFilter(CurrentCondition)), AutoSize = true, Padding = new Padding(0, 8, 0, 0) });
            AddButton(bar, "导出二维码", () =>
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    // Cancelling the folder dialog returns before anything is exported, and
                    // ExportDirPath keeps its earlier value.
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    // Set before ExportToDir so the view already holds the chosen folder when the
                    // presenter's export runs.
                    ExportDirPath = dialog.SelectedPath;
                }
                ExportToDir();
            });
            // PrintToPrinter ignores its join argument, so passing null still prints through the
            // presenter.
            AddButton(bar, "打印二维码", () => PrintToPrinter(null));
            AddButton(bar, "上一步", () => ToPrevStep());
            // Cancel disposes the whole container instead of stepping back.
            AddButton(bar, "取消", Dispose);
            view.Controls.Add(bar);
            return view;
        }

        private static void AddButton(Control bar, string text, Action click)
        {
            // The untranslated key stays as AccessibleName while the caption goes through
            // SR.GetResource.
            var button = new Button { Text = SR.GetResource(text), AccessibleName = text, AutoSize = true };
            button.Click += (s, e) => click();
            bar.Controls.Add(button);
        }

        /// <summary>
        /// IsRegister records the kind of code chosen in the style step; the wizard moves to the
        /// output step only when toNextStep is true.
        /// </summary>
        public void ChangeToRegister(bool toNextStep)
        {
            IsRegister = true;
            if (toNextStep) ToNextStep();
        }

        public void ChangeToNotRegister(bool toNextStep)
        {
            IsRegister = false;
            if (toNextStep) ToNextStep();
        }

        public void ExportToDir()
        {
            Presenter.ExportQrCode();
        }

        public void ExportBarcodeToDir(int width, int height)
        {
            Presenter.ExportBarcodes(width, height);
        }

        #region IExportOrPrintQrCodeView
        public CLEvent CurrentEntity { get; set; }

        public FilterCondition CurrentCondition { get; set; }

        public QrCodeStyle Style { get; set; }

        private readonly PrintDocument _printDocument = new PrintDocument();

        public PrintDocument DefautPrintDocument { get { return _printDocument; } }

        private PrintDialog _printDialog;

        /// <summary>
        /// Created on first access and bound to the same PrintDocument that DefautPrintDocument
        /// returns, so settings chosen in it apply to that document.
        /// </summary>
        public PrintDialog DefaultPrintDialog { get { return _printDialog ?? (_printDialog = new PrintDialog { Document = _printDocument, UseEXDialog = true }); } }

        public string ExportDirPath { get; set; }

        public bool IsRegister { get; set; }

        public int Count { get; set; }

        public void ExportCompleted(IList<CLEventUserJoin> failedJoins = null)
        {
            // A non-empty failure list gives a warning with its count; null or an empty list
            // counts as full success.
            if (failedJoins != null && failedJoins.Count > 0)
                ShowWarning(string.Format(SR.GetResource("导出完成，{0}位参会人员的二维码导出失败。"), failedJoins.Count), "警告");
            else
                ShowMessage(SR.GetResource("导出成功！"), "提示");
        }

        public void PrintCompleted(IList<CLEventUserJoin> failedJoins = null)
        {
            // The failure list is ignored here: PrintSuccessed fires on every completion.
            PrintSuccessed?.Invoke(this, EventArgs.Empty);
        }

        public void PrintToPrinter(CLEventUserJoin join)
        {
            Presenter.Print();
        }

        public bool ShowPreview { get; set; }

        public bool IsRecordPrintLog { get; set; }

        /// <summary>
        /// No spot owns these prints, so the owner is always null.
        /// </summary>
        public CLSpot OwnerSpot { get { return null; } }

        public event EventHandler PrintSuccessed;
        #endregion
    }
}

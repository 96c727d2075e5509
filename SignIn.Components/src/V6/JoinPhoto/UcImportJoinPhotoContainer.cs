// UcImportJoinPhotoContainer: the V6 batch photo import wizard (missing in the first commit) that UcDoImportWork steps
// in, in its plainest working form on ImportJoinPhotoPresenter: choose the folder and the naming field (UcSelectPhotoPath)
// -> files matched to joins (SubUcMatchSuccessStatus / SubUcMatchFailStatus) -> copied and uploaded (UcDoImportWork)
// -> result (SubUcImportJoinPhotoResultView).
using SignIn.Components.UserRegion;
using SignIn.Components.UserRegion.JoinListRegion.BatchAddPhoto;
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.Presenters.ImportJoinPhoto;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.V6.JoinPhoto
{
    /// <summary>
    /// Four-step photo import wizard built on the batch photo container. Step 1 chooses the folder,
    /// step 2 shows the match result, step 3 runs the upload and step 4 shows the result. Each step
    /// view comes from the factory given to its SubStep, and CreatePresenter supplies the import
    /// presenter.
    /// </summary>
    public class UcImportJoinPhotoContainer : UcBatchAddPhotoContainer
    {
        /// <summary>
        /// These numbers are the StepViews keys, and ToNextStep moves to the next higher key, so
        /// their order sets the order of the wizard.
        /// </summary>
        private const int SelectPathStep = 1;
        private const int MatchResultStep = 2;
        private const int ImportWorkStep = 3;
        private const int ImportResultStep = 4;

        public UcImportJoinPhotoContainer()
        {
            StepViews.Add(SelectPathStep, new SubStep(() => new UcSelectPhotoPath(this)));
            StepViews.Add(MatchResultStep, new SubStep(CreateMatchResultView));
            StepViews.Add(ImportWorkStep, new SubStep(() => new UcDoImportWork(this)));
            // The result view shows CurrentEntity as a single log and offers only the Finish
            // button, which disposes the wizard.
            StepViews.Add(ImportResultStep, new SubStep(() => CreateStepView(new SubUcImportJoinPhotoResultView(new List<BatchMatchJoinPhotoLog> { CurrentEntity }), null, SR.GetResource("完成"))));
            // The wizard opens on the first step once loaded, but not in the designer.
            Load += (s, e) => { if (!DesignMode) ToStep(SelectPathStep); };
        }

        protected override BatchAddJoinPhotoPresenter CreatePresenter()
        {
            return new ImportJoinPhotoPresenter(this);
        }

        /// <summary>
        /// 匹配完成（第一步已检查过文件夹与命名方式）：显示匹配结果
        /// </summary>
        public override void MatchCompleted()
        {
            ToStep(MatchResultStep);
        }

        /// <summary>
        /// 匹配结果：匹配成功的数量与不符合要求的文件；有可上传的头像时可开始上传
        /// </summary>
        private ISubStepView CreateMatchResultView()
        {
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            // The success count is the number of files CurrentEntity still needs to upload.
            var success = new SubUcMatchSuccessStatus { StatusMessage = string.Format(SR.GetResource("匹配成功：{0}个"), CurrentEntity.GetNeedUploadFiles().Count), Width = 600, Height = 110 };
            panel.Controls.Add(success);
            // The failure list is added only when some files failed verification.
            if (CurrentEntity.VerifyFailedFiles.Any())
            {
                panel.Controls.Add(new SubUcMatchFailStatus(CurrentEntity.VerifyFailedFiles) { Width = 600 });
            }
            // Without files to upload there is no next button, so the user can only cancel.
            // Otherwise the next button moves to the import step.
            return CreateStepView(panel, CurrentEntity.GetNeedUploadFiles().Any() ? SR.GetResource("开始上传") : null, SR.GetResource("取消"));
        }

        /// <summary>
        /// Wraps content in a plain step view with a bottom button bar; a null nextText leaves out
        /// the next button.
        /// </summary>
        private ISubStepView CreateStepView(Control content, string nextText, string closeText)
        {
            var view = new UcBaseSubStep();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnClose = new Button { Text = closeText, AccessibleName = closeText, AutoSize = true };
            // Close disposes the whole wizard, not just this step.
            btnClose.Click += (s, e) => Dispose();
            bar.Controls.Add(btnClose);
            if (nextText != null)
            {
                var btnNext = new Button { Text = nextText, AccessibleName = nextText, AutoSize = true };
                btnNext.Click += (s, e) => ToNextStep();
                // The bar flows right to left, so the close button added first sits at the right
                // edge and the next button to its left.
                bar.Controls.Add(btnNext);
            }
            // content is added before bar, so the Bottom-docked bar takes its 40 pixels first and
            // the content fills the rest.
            content.Dock = DockStyle.Fill;
            view.Controls.Add(content);
            view.Controls.Add(bar);
            return view;
        }

        /// <summary>
        /// 切为后台运行：上传任务交给主界面显示进度，向导关闭
        /// </summary>
        public void RunAsBackground()
        {
            // The background task gets the batch number, the upload count and only the upload
            // tasks whose CallbackStatus is not None.
            OwnerContainer.AttachImportPhotoTask(new BackgroundRunUploadTask(CurrentEntity.BatchNo, CurrentEntity.GetNeedUploadFiles().Count, CurrentEntity.UploadTasks.Where(t => t.CallbackStatus != TaskStatus.None)));
            // The wizard closes once the task is handed over.
            Dispose();
        }
    }
}

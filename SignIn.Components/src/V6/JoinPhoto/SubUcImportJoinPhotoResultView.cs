/*
 * Builds a scrollable summary of one or more photo import batches. On load it merges upload tasks
 * and failed files across every log, then stacks up to two status panels in panelMain: a success
 * panel, then a fail panel, each 20 px below the one before. The success panel becomes a
 * partial-success view when face recognition is enabled and some successful tasks have a failed
 * face capture. Each added control routes clicks to panelMain_Click, which focuses panelMain when
 * its vertical scrollbar is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using TakePictureResult = SignIn.Common.Enums.HYEnum.FaceStatus;

namespace SignIn.Components.V6.JoinPhoto
{
    public partial class SubUcImportJoinPhotoResultView : UserControl
    {
        /// <summary>
        /// Anchoring top, left and right lets the status panels stretch as panelMain is resized.
        /// </summary>
        private readonly AnchorStyles _statusPanelAnchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        private readonly Padding _statusPanelMargin = new Padding(0, 20, 0, 0);
        private readonly int _statusPanelLeftRightSpace = 100;

        private readonly List<BatchMatchJoinPhotoLog> _importLogs;
        /// <summary>
        /// When true, a control holding a single status panel shrinks to fit it, and the spacer
        /// panel is never added.
        /// </summary>
        public bool AutoAdjustHeight { get; set; }

        public SubUcImportJoinPhotoResultView(List<BatchMatchJoinPhotoLog> logs, int leftRightSpace = 100)
        {
            _importLogs = logs ?? throw new ArgumentNullException(nameof(logs));
            // A negative inset falls back to 100, so -5 becomes 100. Zero is kept and lets panels
            // span the full width.
            _statusPanelLeftRightSpace = leftRightSpace < 0 ? 100 : leftRightSpace;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowImportResult();
        }

        private void ShowImportResult()
        {
            panelMain.Controls.Clear();
            // Both side insets are subtracted, so the designed width of 768 with the default inset
            // gives 568 px panels.
            int panelWidth = panelMain.Width - _statusPanelLeftRightSpace * 2;

            Point statusPanelLocation = new Point(_statusPanelLeftRightSpace, 40);

            UserControl successPanel = BuildSuccessStatusPanel();
            if (successPanel != null)
            {
                successPanel.Width = panelWidth;
                successPanel.Location = statusPanelLocation;
                panelMain.Controls.Add(successPanel);
                successPanel.Click += panelMain_Click;
                // Each panel's bottom plus a 20 px gap gives the next top, so a 185 px panel
                // placed at 40 puts the next one at 245.
                statusPanelLocation = new Point(_statusPanelLeftRightSpace, statusPanelLocation.Y + successPanel.Height + 20);
            }

            UserControl failPanel = BuildFailStatusPanel();
            if (failPanel != null)
            {
                failPanel.Width = panelWidth;
                failPanel.Location = statusPanelLocation;
                panelMain.Controls.Add(failPanel);
                failPanel.Click += panelMain_Click;
                statusPanelLocation = new Point(_statusPanelLeftRightSpace, statusPanelLocation.Y + failPanel.Height + 20);

            }

            // With both panels shown, a 50x20 spacer under the last panel pushes the auto-scroll
            // area 20 px past its bottom.
            if (!AutoAdjustHeight && successPanel != null && failPanel != null)
            {
                Panel panel = new Panel()
                {
                    Width = 50,
                    Height = 20,
                    Location = statusPanelLocation
                };
                panel.Click += panelMain_Click;
                panelMain.Controls.Add(panel);
            }

            // This runs only with exactly one status panel. Height is top padding plus bottom
            // padding plus the panel's height, so a lone 185 px fail panel gives 20 + 20 + 185 =
            // 225. The panel's 40 px top offset is not part of this sum. With no panels, the
            // height is left unchanged.
            if (AutoAdjustHeight && panelMain.Controls.Count == 1)
            {
                this.Height = panelMain.Padding.Top + panelMain.Padding.Bottom + panelMain.Controls[0].Height;
            }
        }

        private List<UploadTask> GetAllUploadTasks()
        {
            List<UploadTask> tasks = new List<UploadTask>();
            foreach (BatchMatchJoinPhotoLog item in _importLogs)
            {
                tasks.AddRange(item.UploadTasks);
            }
            return tasks;
        }

        /// <summary>
        /// When a file appears in several logs, the first log's reason is kept. FileInfo does not
        /// override Equals, so keys match only by reference, not by path.
        /// </summary>
        private Dictionary<FileInfo, string> GetAllFaceFailedFiles()
        {
            Dictionary<FileInfo, string> faceFailedFiles = new Dictionary<FileInfo, string>();
            foreach (BatchMatchJoinPhotoLog item in _importLogs)
            {
                foreach (var fileInfo in item.GetFaceFailedFiles())
                {
                    if (!faceFailedFiles.ContainsKey(fileInfo.Key))
                    {
                        faceFailedFiles.Add(fileInfo.Key, fileInfo.Value);
                    }
                }
            }
            return faceFailedFiles;
        }

        private Dictionary<FileInfo, string> GetAllImportFailedFiles()
        {
            Dictionary<FileInfo, string> importFailedFiles = new Dictionary<FileInfo, string>();
            foreach (BatchMatchJoinPhotoLog item in _importLogs)
            {
                foreach (var fileInfo in item.GetImportFailedFiles())
                {
                    if (!importFailedFiles.ContainsKey(fileInfo.Key))
                    {
                        importFailedFiles.Add(fileInfo.Key, fileInfo.Value);
                    }
                }
            }
            return importFailedFiles;
        }

        private UserControl BuildSuccessStatusPanel()
        {
            // A task counts as a success only if both its upload status and its callback status
            // are Success. The query is deferred, so Any and each Count call below rebuild the
            // task list and re-filter it.
            var successTask = GetAllUploadTasks().Where(t => t.Status == TaskStatus.Success && t.CallbackStatus == TaskStatus.Success);
            if (successTask.Any())
            {
                int faceFailedCount = 0;

                if (SignIn.Framework.ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
                {
                    // When face recognition is enabled, every successful task is cast to
                    // FaceUploadTask. A task of any other type throws InvalidCastException here.
                    faceFailedCount = successTask.Count(t => ((FaceUploadTask)t).FaceStatus == TakePictureResult.TakeFail);
                }

                UserControl panelSuccess;
                if (faceFailedCount > 0)
                {
                    // The partial-success panel gets the face-failed files from every log, not
                    // just the files behind the successful tasks counted here.
                    panelSuccess = new SubUcImportPartSuccessStatus(successTask.Count(), GetAllFaceFailedFiles());
                }
                else
                {
                    panelSuccess = new SubUcMatchSuccessStatus()
                    {
                        StatusMessage = string.Format(SR.GetResource("上传成功：{0}个"), successTask.Count())
                    };
                }
                panelSuccess.Anchor = _statusPanelAnchor;
                panelSuccess.Margin = _statusPanelMargin;
                return panelSuccess;
            }
            return null;
        }

        private UserControl BuildFailStatusPanel()
        {
            Dictionary<FileInfo, string> importFailedFiles = GetAllImportFailedFiles();
            // Returning null when no file failed makes ShowImportResult skip the fail panel and
            // its spacing.
            if (importFailedFiles.Any())
            {
                return new SubUcImportFailStatus(importFailedFiles)
                {
                    Anchor = _statusPanelAnchor,
                    Margin = _statusPanelMargin
                };
            }
            return null;
        }

        private void panelMain_Click(object sender, EventArgs e)
        {
            if (panelMain.VerticalScroll.Visible)
            {
                panelMain.Focus();
            }
        }
    }
}

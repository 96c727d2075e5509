/*
 * Shows a one-line status summary of a batch join-photo import and opens a detail view on request.
 * The constructor keeps the logs; on load, the failed-file total across all logs picks the text
 * and severity, and the notify callback is wired then.
 */
using SignIn.Entity;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.V6.JoinPhoto
{
    public class UcImportJoinPhotoResultStatusBar : BaseControls.StatusNotifyBar
    {
        private readonly List<BatchMatchJoinPhotoLog> _importLogs;

        public UcImportJoinPhotoResultStatusBar(List<BatchMatchJoinPhotoLog> logs)
        {
            // A null list is rejected here, so the Sum calls in InitStatusBar always have a list
            // to work on.
            _importLogs = logs ?? throw new ArgumentNullException(nameof(logs));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitStatusBar();
        }

        private void InitStatusBar()
        {
            // Failures are totalled across all logs, e.g. logs with 2 and 1 failed files give 3.
            var failedCount = _importLogs.Sum(t => t.GetImportFailedFiles().Count);

            if (failedCount == 0)
            {
                Text = SR.GetResource("来宾头像上传完成。");
                StatusType = BaseControls.StatusType.Info;
            }
            else if (_importLogs.Sum(t => t.AllFiles.Count) > failedCount)
            {
                // Partial success: with 10 files and 3 failures, the warning names 3.
                Text = string.Format(SR.GetResource("来宾头像上传完成，{0}个头像上传失败。"), failedCount);
                StatusType = BaseControls.StatusType.Warn;
            }
            else
            {
                // Reached when the failures are not fewer than all files.
                Text = string.Format(SR.GetResource("{0}个头像上传失败。"), failedCount);
                StatusType = BaseControls.StatusType.Error;
            }
            NotifyCallback = () => ShowImportResultDetails();
        }

        private void ShowImportResultDetails()
        {
            var frm = new FrmImportJoinPhotoResultView(_importLogs);
            BaseControls.FrmProgress.ShowAnyForm(ParentForm, frm, DialogResult.None);
        }
    }
}

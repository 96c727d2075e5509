/*
 * Imports the container's guest list in batches of 1000 on a BackgroundWorker, while a timer
 * rotates three help tips. Load computes the total and batch counts, then starts the worker. The
 * worker thread advances _importingBatchIndex and reports each step, and the progress handler
 * turns that shared index into the labels and bar. The completed handler either retries from the
 * failed batch or finishes, clears Running and saves the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.ImportJoinRegion
{
    public partial class UcDoImport : UcBaseSubStep
    {
        /// <summary>
        /// The format string is itself the resource key, then filled with the total and the
        /// imported count.
        /// </summary>
        private const string ProgressDetailTextFormater = "共{0}条来宾数据，成功导入{1}条";
        private const int ImportBatchSize = 1000;
        private readonly BackgroundWorker _bgWorker = new BackgroundWorker();

        public UcDoImport(UcImportContainer importContainer)
        {
            if (importContainer == null)
            {
                throw new ArgumentNullException("importContainer");
            }
            InitializeComponent();
            ImportContainer = importContainer;
            _bgWorker.DoWork += bgWorker_DoWork;
            _bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            _bgWorker.WorkerReportsProgress = true;
            _bgWorker.ProgressChanged += _bgWorker_ProgressChanged;
        }

        /// <summary>
        /// 正在导入的批次序号
        /// </summary>
        private int _importingBatchIndex;

        /// <summary>
        /// 导入批次数量
        /// </summary>
        private int _allBatchCount;

        private int _allCount;

        public UcImportContainer ImportContainer { get; private set; }

        private readonly IList<CLEventUserJoin> _importFailedJoins = new List<CLEventUserJoin>();

        /// <summary>
        /// 正在导入中
        /// </summary>
        public bool Running { get; private set; }

        private void UcDoImport_Load(object sender, EventArgs e)
        {
            _allCount = ImportContainer.CurrentEntity.ImportUserJoins.Count;
            // Ceiling division: 2500 guests give 2 + 1 = 3 batches, and 0 guests give 0 batches.
            _allBatchCount = _allCount / ImportBatchSize + ((_allCount % ImportBatchSize) > 0 ? 1 : 0);
            DoImport();
        }

        private void ReportProgress()
        {
            // Counts only the batches finished before the current one, clamped because the last
            // batch may be partial: with 2500 guests, index 3 gives 2000 (80%) and index 4 gives
            // 3000, clamped to 2500.
            var value = (_importingBatchIndex - 1) * ImportBatchSize;
            value = value > _allCount ? _allCount : value;

            lblProgressDetail.Text = string.Format(SR.GetResource(ProgressDetailTextFormater), _allCount, value);
            // With no guests the bar shows 100 instead of dividing by zero.
            progressBar.Value = _allCount == 0 ? 100 : (int)(((double)value / _allCount) * 100);
            lblProgressValue.Text = string.Format("{0}%", progressBar.Value);
            // The final report arrives with an index one past the batch count, so the display is
            // capped, for example 3/3.
            lblBatchTitle.Text = string.Format("{0}/{1}", _importingBatchIndex > _allBatchCount ? _allBatchCount : _importingBatchIndex, _allBatchCount);
            // The label sizes itself to its text, so it is recentered after every text change.
            lblProgressDetail.Location = new Point((Width - lblProgressDetail.Width) / 2, lblProgressDetail.Location.Y);
        }

        private void DoImport()
        {
            // RunWorkerAsync throws while the worker is busy, so a second start is ignored.
            if (!_bgWorker.IsBusy)
            {
                _bgWorker.RunWorkerAsync();
            }
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs args)
        {
            try
            {
                Running = true;
                while (true)
                {
                    _importingBatchIndex++;
                    // Reporting before the exit check makes the last report carry _allBatchCount +
                    // 1, which ReportProgress shows as 100%.
                    _bgWorker.ReportProgress(_importingBatchIndex);
                    if (_importingBatchIndex > _allBatchCount)
                    {
                        break;
                    }
                    // Index n takes guests from (n-1)*1000 up to n*1000, reading the container's
                    // list from the worker thread.
                    var importUserJoins = ImportContainer.CurrentEntity.ImportUserJoins.Skip((_importingBatchIndex - 1) * ImportBatchSize).Take(ImportBatchSize).ToList();
                    if (importUserJoins.Any())
                    {
                        ImportContainer.DoImport(importUserJoins);
                    }
                }
            }
            catch (Exception ex)
            {
                // Storing the exception ends the loop with _importingBatchIndex still on the
                // failed batch, and the completed handler reads it from Result.
                args.Result = ex;
            }
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            if (args.Result != null && args.Result is Exception)
            {
                var ex = args.Result as Exception;
                // Unwraps a reflection wrapper so the log and the message show the underlying
                // error.
                if (ex is TargetInvocationException && ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                Logger.Error<UcDoImport>(ex);
                if (ShowQuestion(SR.GetResource("导入过程中出现错误：") + ex.Message + SR.GetResource("\r\n\r\n是否重新尝试？"), "提示", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    //上次完成批次的下一批次开始导入
                    _importingBatchIndex--;
                    // DoWork increments first, so the decrement makes it re-run the same failed
                    // batch.
                    DoImport();
                    // Returning here leaves Running true and skips SaveLog until an attempt ends
                    // without error or the retry is declined.
                    return;
                }
                ShowWarning(SR.GetResource("导入过程中出现错误，请手动同步数据后进行验证！"), "警告");
            }
            // SaveLog runs after success and after a declined retry.
            Running = false;
            ImportContainer.SaveLog();
        }

        private void _bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.SafeRunMethod(ReportProgress);
        }

        /// <summary>
        /// 是否可以进入下一步操作
        /// </summary>
        /// <returns>返回 true 可以继续下一步操作；否则返回 false</returns>
        public override bool CanToNextStep()
        {
            // The user can never move forward from this sub-step.
            return false;
        }

        /// <summary>
        /// 是否能回到上一步操作
        /// </summary>
        /// <returns>返回 true 可以返回上一步操作；否则返回 false</returns>
        public override bool CanToPrevStep()
        {
            // Going back is blocked while a batch run is in progress, retries included.
            return !Running;
        }

        #region 帮助提示
        /// <summary>
        /// Entry 0 is an empty placeholder, and only entries 1 to 3 are shown, matching
        /// GetNextIndex.
        /// </summary>
        private readonly IList<KeyValuePair<string, string>> _helpData = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string,string>(),
            new KeyValuePair<string, string>(SR.GetResource("设置分会场"), SR.GetResource("可在来宾进入会场时进行再次签到")),
            new KeyValuePair<string, string>(SR.GetResource("群发短信通知/发送电子票"), SR.GetResource("完成导入操作后，该着手通知大家来参会")),
            new KeyValuePair<string, string>(SR.GetResource("设置签到点"), SR.GetResource("设置一个合理的签到点，能让您的签到更流畅")),
        };

        /// <summary>
        /// Starts at 0, so the first tick shows tips 1, 2, 3.
        /// </summary>
        private int _index;

        private int GetNextIndex(int index)
        {
            // Cycles 1→2→3→1, and any value of 3 or more wraps to 1.
            return index >= 3 ? 1 : index + 1;
        }

        private void timerChangeHelpPanel_Tick(object sender, EventArgs e)
        {
            // Each 5-second tick shifts the start by one, so the panels show 1,2,3, then 2,3,1,
            // then 3,1,2, and each label is recentered in its panel.
            _index = GetNextIndex(_index);
            var index = _index;
            lblTitle1.Text = _helpData[index].Key;
            lblTitle1.Location = new Point((panelHelp1.Width - lblTitle1.Width) / 2, lblTitle1.Location.Y);
            lblDesc1.Text = _helpData[index].Value;
            lblDesc1.Location = new Point((panelHelp1.Width - lblDesc1.Width) / 2, lblDesc1.Location.Y);

            index = GetNextIndex(index);
            lblTitle2.Text = _helpData[index].Key;
            lblTitle2.Location = new Point((panelHelp2.Width - lblTitle2.Width) / 2, lblTitle2.Location.Y);
            lblDesc2.Text = _helpData[index].Value;
            lblDesc2.Location = new Point((panelHelp2.Width - lblDesc2.Width) / 2, lblDesc2.Location.Y);

            index = GetNextIndex(index);
            lblTitle3.Text = _helpData[index].Key;
            lblTitle3.Location = new Point((panelHelp3.Width - lblTitle3.Width) / 2, lblTitle3.Location.Y);
            lblDesc3.Text = _helpData[index].Value;
            lblDesc3.Location = new Point((panelHelp3.Width - lblDesc3.Width) / 2, lblDesc3.Location.Y);
        }
        #endregion
    }
}

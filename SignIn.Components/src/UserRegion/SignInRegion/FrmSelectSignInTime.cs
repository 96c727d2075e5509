// FrmSelectSignInTime: the check-in time range dialog of the scan-log report (missing in the first commit), in its
// plainest working form: "all time", or a start and an end time.
using SignIn.Framework.Resource;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// Time-range picker offering either all time or a start and an end to the minute; after OK the
    /// caller reads IsAll, StartTime and EndTime.
    /// </summary>
    public class FrmSelectSignInTime : Form
    {
        private readonly CheckBox _chkAll = new CheckBox { Text = SR.GetResource("全部时间"), Location = new Point(15, 12), AutoSize = true };
        private readonly DateTimePicker _start = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(15, 45), Width = 150 };
        private readonly DateTimePicker _end = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(185, 45), Width = 150 };

        public FrmSelectSignInTime(DateTime? startTime, DateTime? endTime)
        {
            Text = SR.GetResource("选择签到时间");
            ClientSize = new Size(350, 120);
            StartPosition = FormStartPosition.CenterParent;
            // All time is preselected unless both bounds are given. For example, a start with a
            // null end still opens as all time, with the pickers showing that start and tomorrow
            // at midnight.
            _chkAll.Checked = startTime == null || endTime == null;
            _start.Value = startTime ?? DateTime.Today;
            _end.Value = endTime ?? DateTime.Today.AddDays(1);
            _chkAll.CheckedChanged += (s, e) => _start.Enabled = _end.Enabled = !_chkAll.Checked;
            // The handler fires only on changes, so the enabled state is also set once here for
            // the initial value.
            _start.Enabled = _end.Enabled = !_chkAll.Checked;
            var btnOk = new Button { Text = SR.GetResource("确定"), Location = new Point(255, 82) };
            btnOk.Click += (s, e) =>
            {
                // A range with equal start and end is refused too, and the dialog stays open
                // because DialogResult is not set.
                if (!_chkAll.Checked && _end.Value <= _start.Value)
                {
                    MessageBox.Show(this, SR.GetResource("结束时间必须晚于开始时间！"), SR.GetResource("提示"));
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { _chkAll, _start, _end, btnOk });
        }

        public bool IsAll { get { return _chkAll.Checked; } }

        /// <summary>
        /// Null whenever all time is checked, whatever the pickers show.
        /// </summary>
        public DateTime? StartTime { get { return IsAll ? (DateTime?)null : _start.Value; } }

        public DateTime? EndTime { get { return IsAll ? (DateTime?)null : _end.Value; } }
    }
}

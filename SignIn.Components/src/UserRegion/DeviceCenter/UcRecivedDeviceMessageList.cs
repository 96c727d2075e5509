/*
 * Lists device messages received by this device in the shared device grid with fixed columns,
 * turning read flags and times into text. The selected rows can be marked as read through
 * RecivedDeviceMessageListPresenter. The grid and button are set up before the presenter is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.Presenters;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 本设备收到的设备消息（isRead 为 null 时全部，false 时未读）；选中的消息可设为已读
    /// </summary>
    public class UcRecivedDeviceMessageList : TempUcRecivedDeviceMessageList
    {
        private readonly bool? _isRead;
        private readonly DataGridView _table;
        private readonly RecivedDeviceMessageListPresenter _presenter;

        public UcRecivedDeviceMessageList(bool? isRead = null)
        {
            _isRead = isRead;
            _table = DeviceListGrid.Create(this);
            // The columns and titles of the first commit's received-message export (RecivedDeviceMessageListPresenter).
            _table.AutoGenerateColumns = false;
            // Each entry is the bound property name, then, after '|', the resource key of its
            // header.
            foreach (var column in new[] { "SendTime|发送时间", "SendEventDeviceName|发送设备", "MessageContent|消息内容", "IsRead|消息状态", "ReadTime|读取时间", "AccountName|发送设备登录账号", "Name|发送设备登录账号姓名" })
                _table.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column.Split('|')[0], HeaderText = SR.GetResource(column.Split('|')[1]) });
            _table.CellFormatting += (s, e) =>
            {
                // Any bool cell shows as read or unread and any DateTime uses the default format;
                // other values are left as bound.
                if (e.Value is bool) e.Value = SR.GetResource((bool)e.Value ? "已读" : "未读");
                if (e.Value is DateTime) e.Value = ((DateTime)e.Value).ToString(Framework.Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
            };
            var btnSetRead = new Button { Text = SR.GetResource("设为已读"), Width = 90, Dock = DockStyle.Top };
            btnSetRead.Click += (s, e) =>
            {
                // Rows whose bound item is not a DeviceMessage are skipped, and with nothing
                // selected the presenter is not called.
                var messages = _table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as DeviceMessage).Where(m => m != null).ToList();
                if (messages.Count > 0) _presenter.BatchSetRead(messages);
            };
            Controls.Add(btnSetRead);
            _presenter = new RecivedDeviceMessageListPresenter(this);
        }

        public override bool? IsRead { get { return _isRead; } }

        public override DataGridView Table { get { return _table; } }

        protected override void DoBindEntites(IList<DeviceMessage> entites)
        {
            // Each page is copied to a list before the base binding runs.
            _table.DataSource = entites == null ? null : entites.ToList();
            base.DoBindEntites(entites);
        }
    }
}

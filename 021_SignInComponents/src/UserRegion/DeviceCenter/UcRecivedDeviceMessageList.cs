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
            var btnSetRead = new Button { Text = SR.GetResource("设为已读"), Width = 90, Dock = DockStyle.Top };
            btnSetRead.Click += (s, e) =>
            {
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
            _table.DataSource = entites == null ? null : entites.ToList();
            base.DoBindEntites(entites);
        }
    }
}

/*
 * Lists the receipt details of one message sent to devices, identified by MessageBodyId, in the
 * shared device grid. The grid is created before the presenter, so Table exists when the presenter
 * gets this view. Each bound page is copied into a list for the grid before the base class binds
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Presenters;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 发送给设备的一条消息的接收明细
    /// </summary>
    public class UcSendDeviceMessageDetailList : TempUcSendDeviceMessageDetailList
    {
        private readonly long _messageBodyId;
        private readonly DataGridView _table;
        private readonly SendDeviceMessageDetailListPresenter _presenter;

        public UcSendDeviceMessageDetailList(long messageBodyId)
        {
            _messageBodyId = messageBodyId;
            _table = DeviceListGrid.Create(this);
            _presenter = new SendDeviceMessageDetailListPresenter(this);
        }

        public override long MessageBodyId { get { return _messageBodyId; } }

        public override DataGridView Table { get { return _table; } }

        protected override void DoBindEntites(IList<DeviceMessage> entites)
        {
            _table.DataSource = entites == null ? null : entites.ToList();
            base.DoBindEntites(entites);
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Components.V6.SignInRegion;
using SignIn.Entity;
using SignIn.Presenters.Predistribution;

namespace SignIn.Components.Predistribution
{
    /// <summary>
    /// 分配房间：opened from the check-in success view for the next recharge spot. Plainest form: shows the checked-in
    /// join's predistributed hotel, room and roommates, and clears that predistribution (DistributeJoinRoomPresenter).
    /// </summary>
    public class UcDistributeRoom : UcTempSignInJoinDetail
    {
        private readonly CLSpot _spot;
        private readonly SignInWithCodeResult _result;
        private readonly Control _returnTo;
        private readonly DistributeJoinRoomPresenter _presenter;
        private readonly Label _lblInfo = new Label { Dock = DockStyle.Fill, AutoSize = false };

        public UcDistributeRoom(CLSpot spot, SignInWithCodeResult result, Control returnTo, EventHandler closed)
        {
            _spot = spot;
            _result = result;
            _returnTo = returnTo;
            CurrentEntity = result?.UserList?.FirstOrDefault();
            _presenter = new DistributeJoinRoomPresenter(this);
            var btnClear = new Button { Text = "清除分房", Dock = DockStyle.Bottom };
            var btnBack = new Button { Text = "返回", Dock = DockStyle.Bottom };
            btnClear.Click += (s, e) => _presenter.ClearPredistribute(CurrentEntity);
            btnBack.Click += (s, e) => { closed?.Invoke(this, EventArgs.Empty); Dispose(); };
            Controls.Add(_lblInfo);
            Controls.Add(btnClear);
            Controls.Add(btnBack);
            ShowJoin();
        }

        public override CLSpot SignInSpot { get { return _spot; } }

        public override void SaveSuccessed()
        {
            ShowJoin();
        }

        private void ShowJoin()
        {
            var join = CurrentEntity;
            _lblInfo.Text = join == null ? "" : string.Format("{0}\r\n酒店：{1}\r\n房间：{2}\r\n合住人：{3}", join.RealName,
                join.PredistributeHotel, join.GetVirtualRoomNo(), join.PredistributePartnerNames);
        }
    }
}

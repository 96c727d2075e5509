/*
 * Shows the first user of a check-in result with the hotel, room number and roommates
 * predistributed to it. The operator can clear that predistribution, or name a roommate to share a
 * new room. The constructor builds every control and routes both actions to
 * DistributeJoinRoomPresenter with CurrentEntity. ShowJoin fills the label from CurrentEntity once
 * at the end of construction, and again whenever SaveSuccessed is called. Back raises the closed
 * callback and only then disposes the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.V6.SignInRegion;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters.Predistribution;

namespace SignIn.Components.Predistribution
{
    /// <summary>
    /// 分配房间：opened from the check-in success view for the next recharge spot. Plainest form: shows the checked-in
    /// join's predistributed hotel, room and roommates, clears that predistribution, or puts the join into a new room with
    /// the roommate named in the editor (UcValidateResultEditor on the rule's partner field; DistributeJoinRoomPresenter).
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
            // Null when the result, its user list or the list itself is empty; the roommate editor
            // is then left out and the label stays blank.
            CurrentEntity = result?.UserList?.FirstOrDefault();
            _presenter = new DistributeJoinRoomPresenter(this);
            var btnClear = new Button { Text = "清除分房", Dock = DockStyle.Bottom };
            var btnBack = new Button { Text = "返回", Dock = DockStyle.Bottom };
            btnClear.Click += (s, e) => _presenter.ClearPredistribute(CurrentEntity);
            var rule = ApplicationFramework.CurrentDistributionRule ?? new DistributionRule();
            // The editor binds to the rule's partner field when the rule has one, and otherwise to
            // the field name PredistributePartnerNames.
            var partnerField = new CLEventUserJoinField { FieldName = rule.HasPartnerField ? rule.FieldConfig.PartnerFieldName : "PredistributePartnerNames", DisplayName = SR.GetResource("合住人"), FieldType = HYEnum.EventCustomFieldType.单行文本 };
            // Joins are fetched only when there is a user to edit, and a null reply becomes an
            // empty list, so the name lookup finds nothing instead of throwing.
            var allJoins = CurrentEntity == null ? new List<CLEventUserJoin>() : _presenter.GetEventAllJoins() ?? new List<CLEventUserJoin>();
            if (CurrentEntity != null)
            {
                var editor = new UcValidateResultEditor(new PredistributionJoin(CurrentEntity, rule), partnerField, allJoins.Select(t => t.RealName).ToList()) { Dock = DockStyle.Top };
                var btnPartner = new Button { Text = SR.GetResource("指定合住人"), Dock = DockStyle.Bottom };
                btnPartner.Click += (s, e) =>
                {
                    // Matching is by exact RealName and skips the user itself: two other joins
                    // with that name give the "many" warning, and none gives the "not listed" one.
                    var partners = allJoins.Where(t => t.RealName == Convert.ToString(editor.FieldValue) && t.uuid != CurrentEntity.uuid).ToList();
                    if (partners.Count != 1)
                    {
                        ShowWarning(SR.GetResource(partners.Count == 0 ? "指定的合住人不在名单内" : "找到多个同名的合住人"));
                        return;
                    }
                    // The room number comes from the shared generator with an empty prefix, so it
                    // is just the next running number, such as "1" on the first call.
                    _presenter.UpdatePartner(CurrentEntity, partners[0], RoomNoGenerator.DefaultRoomNoGenerator.GetNewRoomNo("", ""));
                };
                Controls.Add(editor);
                Controls.Add(btnPartner);
            }
            btnBack.Click += (s, e) => { closed?.Invoke(this, EventArgs.Empty); Dispose(); };
            Controls.Add(_lblInfo);
            Controls.Add(btnClear);
            Controls.Add(btnBack);
            _lblInfo.BringToFront(); // docked last, so the fill takes only the room the editor and buttons leave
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

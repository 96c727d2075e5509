/*
 * Shows every join of the current event as a checked list, pre-checking those whose JoinId was
 * passed in. SelectedJoinIds starts as those passed ids. OK replaces it with the checked items'
 * ids, raises SelectCompleted and disposes the control. Back only disposes, so the starting ids
 * remain. The list is filled in the Load handler, so items appear only once the control is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Components.SubUserRegion
{
    /// <summary>
    /// 选择当前会议的参会者（签到点名单）：勾选后“确定”引发 SelectCompleted，SelectedJoinIds 为选中的 JoinId
    /// </summary>
    public class UcSelectEventJoin : UserRegion.UcBase
    {
        private readonly CheckedListBox _clbJoins = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly Button _btnSelectAll;
        private readonly HashSet<long> _selected;

        public UcSelectEventJoin(IEnumerable<long> selectedJoinIds)
        {
            // A null argument means nothing is pre-selected; the set also drops repeated ids.
            _selected = new HashSet<long>(selectedJoinIds ?? Enumerable.Empty<long>());
            BackColor = Color.White;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(10, 6, 10, 6) };
            var btnBack = new Button { Text = SR.GetResource("返回"), Size = new Size(90, 30) };
            var btnOk = new Button { Text = SR.GetResource("确定"), Size = new Size(90, 30) };
            _btnSelectAll = new Button { Text = SR.GetResource("全选"), Size = new Size(90, 30) };
            btnBack.Click += (s, e) => Dispose();
            btnOk.Click += (s, e) =>
            {
                // Ids follow list order. Passed ids that belong to no join of the event are
                // dropped here, because they were never shown.
                SelectedJoinIds = _clbJoins.CheckedItems.Cast<JoinItem>().Select(t => t.Join.JoinId).ToList();
                SelectCompleted?.Invoke(this, EventArgs.Empty);
                Dispose();
            };
            // Checks every item; there is no matching clear-all.
            _btnSelectAll.Click += (s, e) => { for (int i = 0; i < _clbJoins.Items.Count; i++) _clbJoins.SetItemChecked(i, true); };
            buttons.Controls.AddRange(new Control[] { btnBack, btnOk, _btnSelectAll });
            Controls.Add(_clbJoins);
            Controls.Add(buttons);
            SelectedJoinIds = _selected.ToList();
            Load += (s, e) => LoadJoins();
        }

        /// <summary>是否可以全选</summary>
        public bool CanSelectAll
        {
            get { return _btnSelectAll.Visible; }
            set { _btnSelectAll.Visible = value; }
        }

        public IList<long> SelectedJoinIds { get; private set; }

        public event EventHandler SelectCompleted;

        private void LoadJoins()
        {
            // A null reply is treated as an empty event and leaves the list empty.
            var joins = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().GetEventAllJoins(ApplicationFramework.CurrentEvent.EventId)
                ?? new List<CLEventUserJoin>();
            foreach (var join in joins)
                _clbJoins.Items.Add(new JoinItem { Join = join }, _selected.Contains(join.JoinId));
        }

        private class JoinItem
        {
            public CLEventUserJoin Join;

            /// <summary>
            /// The CheckedListBox displays each item by this text: name, mobile and company,
            /// separated by two spaces.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}  {1}  {2}", Join.RealName, Join.Mobile, Join.Company);
            }
        }
    }
}

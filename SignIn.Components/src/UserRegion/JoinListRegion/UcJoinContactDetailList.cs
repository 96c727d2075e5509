// UcJoinContactDetailList: the joins registered by one contact, opened from UcJoinContactList (missing in the first
// commit), in its plainest working form on SimpleJoinListViewPresenter: a paged grid of the contact's joins, back.
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion
{
    public class UcJoinContactDetailList : V6.TempSimplePagingJoinListView
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Label _lblTitle = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };

        public UcJoinContactDetailList(CLJoinContact contact)
        {
            // Only joins whose JoinContactId equals this contact's are listed; the condition is
            // set in the constructor, before Load calls InitView.
            CurrentCondition = FilterCondition.CreateFilterCondition("JoinContactId", contact.JoinContactId, FilterCompareType.Equal);
            var presenter = new SimpleJoinListViewPresenter(this);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var btnBack = new Button { Text = SR.GetResource("返回"), AutoSize = true };
            // Back builds a new contact list for the contact's event in the owner container
            // instead of returning to an earlier instance.
            btnBack.Click += (s, e) => OwnerContainer.Show(new UcJoinContactList(contact.EventId));
            var btnPrev = new Button { Text = SR.GetResource("上一页"), AutoSize = true };
            btnPrev.Click += (s, e) => PageMoveToPrev();
            var btnNext = new Button { Text = SR.GetResource("下一页"), AutoSize = true };
            btnNext.Click += (s, e) => PageMoveToNext();
            _lblTitle.Text = string.Format(SR.GetResource("联系人【{0}】报名的参会人员"), contact.RealName);
            bar.Controls.AddRange(new Control[] { btnBack, btnPrev, btnNext, _lblTitle });
            Controls.Add(_grid);
            Controls.Add(bar);
            // Skipped in the designer, so no query runs at design time.
            Load += (s, e) => { if (!DesignMode) presenter.InitView(); };
        }

        protected override void DoBindEntites(IList<CLEventUserJoin> entites)
        {
            // Bind receives true only while the grid has no columns yet, which means on the first
            // page bound; later pages bind into the existing columns.
            new EventJoinDataGridViewDataBinder(_grid, entites, ApplicationFramework.CurrentEvent.GetCurrentFields(0, true)).Bind(_grid.Columns.Count == 0);
            base.DoBindEntites(entites);
        }
    }
}

/*
 * Builds the shared layout of the device-centre list screens on a paging owner. It adds a
 * read-only, full-row-select grid filling the owner, and a bottom bar whose Back disposes the
 * owner and whose Next and Previous call the owner's page moves. It also hooks the owner's Load to
 * move to the first page, so no page is requested before the owner loads. Callers keep the
 * returned grid and set its DataSource for each page.
 */
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// Plainest layout of the device centre's list screens: a read-only grid (columns from the rows' properties),
    /// previous/next page and a back button that closes the screen.
    /// </summary>
    internal static class DeviceListGrid
    {
        public static DataGridView Create(UcSupportPagingBase owner)
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoGenerateColumns = true, BackgroundColor = Color.White, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnBack = new Button { Text = SR.GetResource("返回"), Width = 90 };
            var btnNext = new Button { Text = SR.GetResource("下一页"), Width = 90 };
            var btnPrev = new Button { Text = SR.GetResource("上一页"), Width = 90 };
            btnBack.Click += (s, e) => owner.Dispose();
            btnNext.Click += (s, e) => owner.PageMoveToNext();
            btnPrev.Click += (s, e) => owner.PageMoveToPrev();
            buttons.Controls.AddRange(new Control[] { btnBack, btnNext, btnPrev });
            // The grid is added before the bar, so it is docked last and fills only the space the
            // bar leaves.
            owner.Controls.Add(grid);
            owner.Controls.Add(buttons);
            owner.Load += (s, e) => owner.PageMoveToFirst();
            return grid;
        }
    }
}

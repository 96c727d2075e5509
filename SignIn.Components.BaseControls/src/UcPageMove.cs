using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 分页条：首页、上一页、页码/总数、下一页、末页，驱动 CurrentView 翻页；
    /// 列表刷新后由其调用 RefreshPageMove 更新显示。
    /// </summary>
    public class UcPageMove : UserControl
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private readonly Button _btnFirst;
        private readonly Button _btnPrev;
        private readonly Label _lblPage = new Label();
        private readonly Button _btnNext;
        private readonly Button _btnLast;

        public UcPageMove()
        {
            _btnFirst = CreateButton(SR.GetResource("首页"), (s, e) => CurrentView.PageMoveToFirst());
            _btnPrev = CreateButton(SR.GetResource("上一页"), (s, e) => CurrentView.PageMoveToPrev());
            _btnNext = CreateButton(SR.GetResource("下一页"), (s, e) => CurrentView.PageMoveToNext());
            _btnLast = CreateButton(SR.GetResource("末页"), (s, e) => CurrentView.PageMoveToLast());
            _lblPage.AutoSize = true;
            _lblPage.Margin = new Padding(6, 8, 6, 0);
            _panel.Dock = DockStyle.Fill;
            // With right-to-left flow the first control added sits rightmost. That is why the
            // buttons are added in reverse: on screen they read First, Prev, page label, Next,
            // Last, and they hug the right edge.
            _panel.FlowDirection = FlowDirection.RightToLeft;
            _panel.WrapContents = false;
            _panel.Controls.AddRange(new Control[] { _btnLast, _btnNext, _lblPage, _btnPrev, _btnFirst });
            Controls.Add(_panel);
            Size = new Size(480, 30);
            // There is no CurrentView yet at this point, so this call only blanks the label and
            // disables all four buttons.
            RefreshPageMove();
        }

        /// <summary>
        /// 由本分页条翻页的列表界面
        /// </summary>
        public IPagedListOperationView CurrentView { get; set; }

        /// <summary>
        /// 按 CurrentView 的当前页、页数和总数刷新显示与按钮的可用状态
        /// </summary>
        public void RefreshPageMove()
        {
            var view = CurrentView;
            if (view == null)
            {
                _lblPage.Text = "";
                _btnFirst.Enabled = _btnPrev.Enabled = _btnNext.Enabled = _btnLast.Enabled = false;
                return;
            }
            // When there are no pages, the page number shows 0 rather than the view's current
            // index, so the label reads "第0/0页，共0条".
            _lblPage.Text = string.Format(SR.GetResource("第{0}/{1}页，共{2}条"), view.PageCount == 0 ? 0 : view.CurrentPageIndex, view.PageCount, view.Total);
            // Enabled states come from the view's IsFirstPage/IsLastPage flags and are not worked
            // out from the index here.
            _btnFirst.Enabled = _btnPrev.Enabled = !view.IsFirstPage;
            _btnNext.Enabled = _btnLast.Enabled = !view.IsLastPage;
        }

        private Button CreateButton(string text, EventHandler click)
        {
            var button = new Button
            {
                Text = text,
                AutoSize = true,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand,
                Margin = new Padding(2)
            };
            button.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            button.Click += (s, e) =>
            {
                // A click while CurrentView is null does nothing, which lets the constructor's
                // lambdas dereference CurrentView without their own check.
                if (CurrentView != null)
                {
                    click(s, e);
                }
            };
            return button;
        }
    }
}

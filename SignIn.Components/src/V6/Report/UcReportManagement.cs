/*
 * Builds the report screen: a left menu bound to ReportType entries and a right panel that holds
 * one report control at a time. Loading binds the menu, and each change of selection clears the
 * panel, runs the permission check for that report type and shows a newly created report control.
 * NavgateFromReportType lets callers pick a report by type and can rebuild the current one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Components.UserRegion;
using SignIn.Common.Enums;
using SignIn.Framework;
using Lang = SignIn.Framework.Resource.SR;

namespace SignIn.Components.V6.Report
{
    public partial class UcReportManagement : UcBase
    {
        public UcReportManagement()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The menu is bound after the base load, not in the constructor, so the binding
            // happens once the control is loaded.
            this.DoBindMenus();
        }
        private void DoBindMenus()
        {
            // The keys become the list values and the strings the displayed text, so each list
            // item is a KeyValuePair<ReportType, string>.
            var dic = new Dictionary<ReportType, string>();

            dic.Add(ReportType.ScanLog, Lang.GetResource("签到记录"));
            dic.Add(ReportType.ImportLog, Lang.GetResource("批量添加记录"));
            dic.Add(ReportType.PrintCardLog, Lang.GetResource("胸卡打印记录"));
            dic.Add(ReportType.SmsEmailLog, Lang.GetResource("短信发送记录"));
            dic.Add(ReportType.XReport, Lang.GetResource("签到数据报表"));

            lbMenu.DisplayMember = "Value";
            lbMenu.ValueMember = "Key";
            lbMenu.DataSource = new BindingSource(dic, null);
        }

        private void lbMenu_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Items are the dictionary's KeyValuePairs from the binding, so the cast recovers both
            // the report type and its caption.
            KeyValuePair<ReportType, string> item = (KeyValuePair<ReportType, string>)this.lbMenu.Items[e.Index];

            SizeF size = e.Graphics.MeasureString(item.ToString(), e.Font);
            int x = 22;
            if (x < 0)
                x = 0;
            // Centers the text vertically; with a 30-pixel row and 18-pixel text, y = (30 - 18) /
            // 2 = 6.
            float y = (e.Bounds.Height - size.Height) / 2;

            Rectangle r = new Rectangle(0, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
            e.Graphics.FillRectangle(new SolidBrush(this.lbMenu.BackColor),
                new Rectangle(e.Bounds.Location, new Size(e.Bounds.Width, e.Bounds.Height)));

            Color selectedBackColor = Color.White;
            // A selected row is filled with the dark color and drawn with white text; any other
            // row uses the list's back color and the item's fore color.
            bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Color color = isSelected ? selectedBackColor : e.ForeColor;
            Color backColor = Color.FromArgb(46, 50, 62);

            e.DrawFocusRectangle();
            if (isSelected)
            {
                e.Graphics.FillRectangle(new SolidBrush(backColor), r);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(this.lbMenu.BackColor), r);
            }

            e.Graphics.DrawString(item.Value, e.Font, new SolidBrush(color), e.Bounds.Left + x, e.Bounds.Top + y);
        }

        /// <summary>
        /// Adds the control only if it is not already in the panel, docks it to fill and brings it
        /// to the front before the other controls are disposed.
        /// </summary>
        public void Show(UserControl uc)
        {
            if (!this.panelContainer.Controls.Contains(uc))
            {
                this.panelContainer.Controls.Add(uc);
            }

            uc.Dock = DockStyle.Fill;
            uc.BringToFront();
            uc.Validate();
            uc.Show();

            foreach (Control control in this.panelContainer.Controls)
            {
                if (control != uc)
                {
                    control.Dispose();
                }
            }
        }

        public void Clear()
        {
            // Works over a copied list because disposing a child can remove it from the Controls
            // collection being read.
            foreach (Control control in this.panelContainer.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            this.panelContainer.Controls.Clear();
        }

        private void lbMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValuePair<ReportType, string> item = (KeyValuePair<ReportType, string>)this.lbMenu.SelectedItem;
            // The panel is emptied before a report is built, so if no control is created it stays
            // empty, which is the state panelContainer_Paint looks for.
            this.Clear();

            UserControl uc = null;

            // Each case checks the user's right to the matching action before creating that
            // report; ScanLog and ImportLog are scoped to the current event's id.
            switch (item.Key)
            {
                case ReportType.XReport:
                    Framework.EventAuth.UserAuthorizeChecker.CheckUserAction("SignInLog", "查看签到记录");
                    uc = new UcCefSignInReport();
                    break;
                case ReportType.ScanLog:
                    Framework.EventAuth.UserAuthorizeChecker.CheckUserAction("SignInLog", "查看签到记录");
                    uc = new UcScanLogReport(ApplicationFramework.CurrentEvent.EventId);
                    break;
                case ReportType.PrintCardLog:
                    Framework.EventAuth.UserAuthorizeChecker.CheckUserAction("Print", "查看打印记录");
                    uc = new UcPrintCardLogReport();
                    break;
                case ReportType.SmsEmailLog:
                    Framework.EventAuth.UserAuthorizeChecker.CheckUserAction("SendMsg", "查看发送记录");
                    uc = new UcCefSmsEmailReport();
                    break;
                case ReportType.ImportLog:
                    Framework.EventAuth.UserAuthorizeChecker.CheckUserAction("JoinAdd", "查看导入记录");
                    uc = new UcImportLogReport(ApplicationFramework.CurrentEvent.EventId);
                    break;
            }

            if (uc != null)
            {
                this.Show(uc);
            }
        }

        public void NavgateFromReportType(ReportType reportType, bool refresh = false)
        {
            // SelectedValue is null-checked before the cast; setting a different value changes the
            // selection and so triggers lbMenu_SelectedIndexChanged.
            if (lbMenu.SelectedValue == null || ((ReportType)this.lbMenu.SelectedValue) != reportType)
            {
                this.lbMenu.SelectedValue = reportType;
            }
            else
            {
                // When the type is already selected, the index does not change, so the handler is
                // called directly to rebuild the report.
                if (refresh)
                    this.lbMenu_SelectedIndexChanged(null, null);
            }
        }

        private void panelContainer_Paint(object sender, PaintEventArgs e)
        {
            // The message is drawn only while no report control occupies the panel.
            if (panelContainer.Controls.Count > 0)
                return;

            //没有显示任何查询界面时显示信息
            using (Graphics g = panelContainer.CreateGraphics())
            {
                var font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
                string message = Lang.GetResource("您没有访问此页面的权限！");
                SizeF size = g.MeasureString(message, font);
                // Centers the message; for an 890-pixel-wide panel and 200-pixel-wide text, x =
                // (890 - 1 - 200) / 2 = 344.5.
                float x = (panelContainer.Width - 1 - size.Width) / 2;
                float y = (panelContainer.Height - 1 - size.Height) / 2;
                g.DrawString(message, font, new SolidBrush(ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor), new PointF(x, y));
            }
        }

    }
}

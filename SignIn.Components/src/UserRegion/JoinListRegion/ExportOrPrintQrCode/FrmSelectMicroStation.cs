// FrmSelectMicroStation: the picker UcConfigQrCode opens for the QR code link (missing in the first commit), in its
// plainest form: the micro sites bound to the current event (IEventModel.GetEventBoundMicroStationInfos); OK hands the
// chosen one back.
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.ExportOrPrintQrCode
{
    public class FrmSelectMicroStation : Form
    {
        /// <summary>
        /// Items are MicroStationInfo objects, and the list shows each one's ReadableSiteName.
        /// </summary>
        private readonly ListBox _list = new ListBox { Location = new Point(15, 15), Size = new Size(370, 200), DisplayMember = "ReadableSiteName" };

        public FrmSelectMicroStation()
        {
            Text = SR.GetResource("选择微站点");
            ClientSize = new Size(400, 270);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            var btnOk = new Button { Text = SR.GetResource("确定"), AccessibleName = "确定", Location = new Point(200, 230) };
            btnOk.Click += (s, e) =>
            {
                // OK closes the dialog only when an item is selected; with nothing selected the
                // click does nothing.
                if (SelectMicroStation != null) DialogResult = DialogResult.OK;
            };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Location = new Point(290, 230) };
            // A double-click reuses the OK logic, so double-clicking empty space with no selection
            // leaves the dialog open.
            _list.DoubleClick += (s, e) => btnOk.PerformClick();
            Controls.Add(_list);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Load += (s, e) =>
            {
                try
                {
                    // Sites are fetched when the form loads, for the current event; a null result
                    // or null Data leaves the list empty.
                    var sites = BusinessInterfaceVisitor.GetInterface<IEventModel>().GetEventBoundMicroStationInfos(ApplicationFramework.CurrentEvent.EventId);
                    if (sites != null && sites.Data != null) _list.Items.AddRange(sites.Data.Cast<object>().ToArray());
                }
                catch (Exception ex)
                {
                    // A failing call only shows its message, and the dialog stays open with an
                    // empty list.
                    MessageBox.Show(this, ex.Message, SR.GetResource("错误"));
                }
            };
        }

        /// <summary>
        /// Null when nothing is selected or the selected item is not a MicroStationInfo.
        /// </summary>
        public MicroStationInfo SelectMicroStation { get { return _list.SelectedItem as MicroStationInfo; } }
    }
}

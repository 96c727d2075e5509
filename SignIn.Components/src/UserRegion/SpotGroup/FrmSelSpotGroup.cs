// FrmSelSpotGroup: the spot group chooser of the scan-log report (missing in the first commit), in its plainest working
// form: a checked list of the offered groups, starting from the current selection.
using SignIn.Entity;
using SignIn.Framework.Resource;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SpotGroup
{
    public class FrmSelSpotGroup : Form
    {
        private readonly CheckedListBox _list = new CheckedListBox { Location = new Point(10, 10), Size = new Size(280, 250), CheckOnClick = true, DisplayMember = "Name" };

        public FrmSelSpotGroup(List<CLSpotGroup> groups, List<CLSpotGroup> selectedGroups)
        {
            Text = SR.GetResource("选择签到点分组");
            ClientSize = new Size(300, 305);
            StartPosition = FormStartPosition.CenterParent;
            var selectedIds = (selectedGroups ?? new List<CLSpotGroup>()).Select(g => g.GroupId).ToList();
            foreach (var group in groups ?? new List<CLSpotGroup>())
            {
                _list.Items.Add(group, selectedIds.Contains(group.GroupId));
            }
            var btnOk = new Button { Text = SR.GetResource("确定"), Location = new Point(210, 270) };
            btnOk.Click += (s, e) => DialogResult = DialogResult.OK;
            Controls.Add(_list);
            Controls.Add(btnOk);
        }

        public List<CLSpotGroup> SelectedSpotGroups
        {
            get { return _list.CheckedItems.Cast<CLSpotGroup>().ToList(); }
        }
    }
}

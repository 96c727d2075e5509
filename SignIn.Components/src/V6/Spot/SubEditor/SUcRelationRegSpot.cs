/*
 * Sub-editor that chooses the registration spot the edited spot is linked to. SetSpotInfo lists
 * the registration spots except the edited one and preselects PrevSpotId. GetSpotInfo writes the
 * chosen spot's id and title back.
 */
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 关联报名点：关联报名签到点签到的是此前在所选报名点签到的参会者（CLSpot.PrevSpotId / PrevSpotTitle）
    /// </summary>
    public class SUcRelationRegSpot : BaseSubEditor
    {
        private readonly ComboBox _cbSpots;

        public SUcRelationRegSpot(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            _cbSpots = SubEditorRows.Add(rows, SR.GetResource("报名点"), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Title" });
        }

        public override string EditorName { get { return SR.GetResource("关联报名点"); } }

        public override void SetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            _cbSpots.Items.Clear();
            // The edited spot itself is left out so it cannot be linked to itself.
            foreach (var regSpot in OwnerView.SpotPresenter.GetAllRegisteSpots().Where(t => t.SpotId != spot.SpotId))
                _cbSpots.Items.Add(regSpot);
            // If PrevSpotId matches no listed spot, nothing is selected.
            _cbSpots.SelectedItem = _cbSpots.Items.Cast<CLSpot>().FirstOrDefault(t => t.SpotId == spot.PrevSpotId);
        }

        public override void GetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            var regSpot = _cbSpots.SelectedItem as CLSpot;
            // With no selection the link is cleared to id 0 and an empty title.
            spot.PrevSpotId = regSpot == null ? 0 : regSpot.SpotId;
            spot.PrevSpotTitle = regSpot == null ? "" : regSpot.Title;
        }
    }
}

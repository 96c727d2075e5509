using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 签到动作：签到成功后的动作（CLSpot.SpotAction，0 为无）与本签到点最多签到人数（CLSpot.MaxScanCount，0 为不限）
    /// </summary>
    public class SUcSpotAction : BaseSubEditor
    {
        private readonly ComboBox _cbAction;
        private readonly NumericUpDown _nudMaxScanCount;

        public SUcSpotAction(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            _cbAction = SubEditorRows.Add(rows, SR.GetResource("签到动作"), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _cbAction.Items.Add(SR.GetResource("无"));
            foreach (HYEnum.ScanSpotActionType action in Enum.GetValues(typeof(HYEnum.ScanSpotActionType)))
                _cbAction.Items.Add(action);
            _nudMaxScanCount = SubEditorRows.Add(rows, SR.GetResource("最多签到人数"), new NumericUpDown { Maximum = 100000 });
        }

        public override string EditorName { get { return SR.GetResource("签到动作"); } }

        public override void SetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            var index = _cbAction.Items.Cast<object>().ToList().FindIndex(t => t is HYEnum.ScanSpotActionType && (int)t == spot.SpotAction);
            _cbAction.SelectedIndex = index < 0 ? 0 : index;
            _nudMaxScanCount.Value = Math.Max(0, spot.MaxScanCount);
        }

        public override void GetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            spot.SpotAction = _cbAction.SelectedItem is HYEnum.ScanSpotActionType ? (int)_cbAction.SelectedItem : 0;
            spot.MaxScanCount = (int)_nudMaxScanCount.Value;
        }
    }
}

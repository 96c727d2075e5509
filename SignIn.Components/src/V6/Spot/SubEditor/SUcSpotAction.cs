/*
 * Edits three settings of OwnerView.EditSpot: the action after sign-in, the chest-card design and
 * the sign-in cap. The constructor builds the rows, SetSpotInfo copies the spot into the controls
 * and GetSpotInfo writes them back. Both combo boxes keep 无 at index 0, so any later index maps to
 * an enum value or to _designs[index - 1].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Entity.ChestCardDesign;
using SignIn.Presenters.Print.CardDesign;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Spot.SubEditor
{
    /// <summary>
    /// 签到动作：签到成功后的动作（CLSpot.SpotAction，0 为无）、打印用的胸卡（CLSpot.DesignId，无则用 PrintSetting 样式）与本签到点最多签到人数（CLSpot.MaxScanCount，0 为不限）
    /// </summary>
    public class SUcSpotAction : BaseSubEditor
    {
        private readonly ComboBox _cbAction;
        private readonly NumericUpDown _nudMaxScanCount;
        private readonly ComboBox _cbDesign;
        /// <summary>
        /// Read once when this editor is built, so designs added afterwards are not listed by this
        /// instance; item i + 1 of _cbDesign is _designs[i].
        /// </summary>
        private readonly List<ChestCardDesign> _designs = EventCardDesignCenter.Instance.GetAllCardDesigns().ToList();

        public SUcSpotAction(ISpotEditorView ownerView) : base(ownerView)
        {
            var rows = SubEditorRows.Create(this, EditorName);
            _cbAction = SubEditorRows.Add(rows, SR.GetResource("签到动作"), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _cbAction.Items.Add(SR.GetResource("无"));
            // Items after 无 are boxed enum values in Enum.GetValues order, shown by their names,
            // which lets SetSpotInfo and GetSpotInfo cast them straight to int.
            foreach (HYEnum.ScanSpotActionType action in Enum.GetValues(typeof(HYEnum.ScanSpotActionType)))
                _cbAction.Items.Add(action);
            _cbDesign = SubEditorRows.Add(rows, SR.GetResource("胸卡模板"), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _cbDesign.Items.Add(SR.GetResource("无"));
            _cbDesign.Items.AddRange(_designs.Select(t => t.Title).ToArray());
            _nudMaxScanCount = SubEditorRows.Add(rows, SR.GetResource("最多签到人数"), new NumericUpDown { Maximum = 100000 });
        }

        public override string EditorName { get { return SR.GetResource("签到动作"); } }

        public override void SetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            // Only enum items can match, so a SpotAction with no matching member gives -1 and
            // falls back to 无.
            var index = _cbAction.Items.Cast<object>().ToList().FindIndex(t => t is HYEnum.ScanSpotActionType && (int)t == spot.SpotAction);
            _cbAction.SelectedIndex = index < 0 ? 0 : index;
            // FindIndex gives -1 when no design matches, so +1 selects 无; a match at _designs[2]
            // selects item 3.
            _cbDesign.SelectedIndex = _designs.FindIndex(t => t.DesignId == spot.DesignId) + 1;
            // A negative cap becomes 0, keeping the value inside the box's default Minimum of 0.
            _nudMaxScanCount.Value = Math.Max(0, spot.MaxScanCount);
        }

        public override void GetSpotInfo()
        {
            var spot = OwnerView.EditSpot;
            spot.SpotAction = _cbAction.SelectedItem is HYEnum.ScanSpotActionType ? (int)_cbAction.SelectedItem : 0;
            spot.MaxScanCount = (int)_nudMaxScanCount.Value;
            // 无 clears only a design the list shows: a design missing from the cache stays.
            if (_cbDesign.SelectedIndex > 0) spot.DesignId = _designs[_cbDesign.SelectedIndex - 1].DesignId;
            else if (_designs.Any(t => t.DesignId == spot.DesignId)) spot.DesignId = null;
        }
    }
}

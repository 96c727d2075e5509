/*
 * Picks which embedded editor panels a spot needs, based on the spot's scan type, and builds one
 * panel control per panel kind, each bound to the owning editor view. The arrays returned by
 * GetSpotNeedSubEditorTypes can be passed entry by entry to CreateEditor. The methods keep no
 * shared state.
 */
namespace SignIn.Components.V6.Spot.SubEditor
{
    public static class SubEditorFactory
    {
        /// <summary>
        /// 创建一个内嵌编辑器
        /// </summary>
        /// <param name="editorType">编辑器类型</param>
        /// <param name="ownerView">当前组件的父容器</param>
        public static ISpotNavigateSubEditor CreateEditor(SpotSubEditorType editorType, ISpotEditorView ownerView)
        {
            // Stays null when editorType matches none of the seven cases, so callers get null
            // rather than an exception for an unlisted value.
            ISpotNavigateSubEditor subControl = null;
            switch (editorType)
            {
                case SpotSubEditorType.BaseInfo:
                    subControl = new SUcSpotBaseInfo(ownerView);
                    break;
                case SpotSubEditorType.Action:
                    subControl = new SUcSpotAction(ownerView);
                    break;
                case SpotSubEditorType.Display:
                    subControl = new SUcSpotDisplay(ownerView);
                    break;
                case SpotSubEditorType.SearchFields:
                    subControl = new SUcSpotSearchFields(ownerView);
                    break;
                case SpotSubEditorType.Tips:
                    subControl = new SUcSpotTips(ownerView);
                    break;
                case SpotSubEditorType.SpotJoins:
                    subControl = new SUcSpotJoins(ownerView);
                    break;
                case SpotSubEditorType.RelationRegSpot:
                    subControl = new SUcRelationRegSpot(ownerView);
                    break;
            }

            return subControl;
        }
        /// <summary>
        /// 根据签到点类型获取需要的编辑界面
        /// </summary>
        public static SpotSubEditorType[] GetSpotNeedSubEditorTypes(Entity.CLSpot spot)
        {
            if (spot == null)
            {
                // Fails early with the parameter name instead of a NullReferenceException when
                // SpotType is read.
                throw new System.ArgumentNullException("spot");
            }
            return GetSpotNeedSubEditorTypes(spot.SpotType);
        }

        public static SpotSubEditorType[] GetSpotNeedSubEditorTypes(Common.Enums.HYEnum.ScanSpotType spotType)
        {
            // Each call builds a new array, so a caller can change it without affecting later
            // calls; entry order follows the order written in each case.
            switch (spotType)
            {
                // SignIn gets six kinds and is the only type given Action and Tips.
                case Common.Enums.HYEnum.ScanSpotType.SignIn:// 签到
                    return new SpotSubEditorType[] { SpotSubEditorType.BaseInfo, SpotSubEditorType.Display, SpotSubEditorType.Action, SpotSubEditorType.SearchFields, SpotSubEditorType.SpotJoins, SpotSubEditorType.Tips };
                case Common.Enums.HYEnum.ScanSpotType.Answer:// 答题
                // Answer and Vote fall through to the same four kinds.
                case Common.Enums.HYEnum.ScanSpotType.Vote://投票
                    return new SpotSubEditorType[] { SpotSubEditorType.BaseInfo, SpotSubEditorType.Display, SpotSubEditorType.SearchFields, SpotSubEditorType.SpotJoins };
                case Common.Enums.HYEnum.ScanSpotType.ExternalRegSign:// 关联报名
                    // ExternalRegSign uses RelationRegSpot in place of SpotJoins.
                    return new SpotSubEditorType[] { SpotSubEditorType.BaseInfo, SpotSubEditorType.Display, SpotSubEditorType.SearchFields, SpotSubEditorType.RelationRegSpot };
                // Any other scan type gets only BaseInfo, Display and SearchFields, the three
                // kinds that appear in every list.
                default:
                    return new SpotSubEditorType[] { SpotSubEditorType.BaseInfo, SpotSubEditorType.Display, SpotSubEditorType.SearchFields };
            }
        }
    }
}

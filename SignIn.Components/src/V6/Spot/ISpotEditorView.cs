/*
 * Contracts for the spot editor. The host view exposes its menu list, the panel for sub-editors,
 * the spot being edited and its presenter. Each sub-editor has a name and copies values between
 * the spot and its controls through SetSpotInfo and GetSpotInfo.
 */
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Presenters;

namespace SignIn.Components.V6.Spot
{
    /// <summary>
    /// 场地编辑界面：左侧菜单、右侧子编辑器容器，编辑中的签到点及其业务逻辑（SpotEditor 与子编辑器使用）
    /// </summary>
    public interface ISpotEditorView
    {
        ListBox MenuListBox { get; }

        Panel EditorContainerPanel { get; }

        CLSpot EditSpot { get; }

        AddOrUpdateSpotPresenter SpotPresenter { get; }
    }

    /// <summary>
    /// 场地编辑器中可导航的子编辑器
    /// </summary>
    public interface ISpotNavigateSubEditor : System.IDisposable
    {
        string EditorName { get; }

        /// <summary>把签到点的值显示到编辑器</summary>
        void SetSpotInfo();

        /// <summary>把编辑器的值写回签到点</summary>
        void GetSpotInfo();
    }

    /// <summary>
    /// 子编辑器类型
    /// </summary>
    public enum SpotSubEditorType
    {
        BaseInfo,
        Action,
        Display,
        SearchFields,
        Tips,
        SpotJoins,
        RelationRegSpot,
    }
}

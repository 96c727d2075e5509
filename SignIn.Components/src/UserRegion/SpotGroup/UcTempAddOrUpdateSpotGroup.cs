/*
 * A designer-hidden add-or-edit view bound to one CLSpotGroup.
 */
namespace SignIn.Components.UserRegion.SpotGroup
{
    using System.ComponentModel;
    using SignIn.Entity;
    using SignIn.Framework;
    using SignIn.ViewInterfaces;

    /// <summary>
    /// 设置 - 通道设置 - 新增 / 编辑
    /// </summary>
    [DesignTimeVisible(false)]
    public class UcTempAddOrUpdateSpotGroup : UcAddOrUpdateBase<CLSpotGroup>, IAddOrUpdateSpotGroupView
    {
        /// <summary>
        /// The auto-property override stores the entity with no extra logic on set.
        /// </summary>
        public override CLSpotGroup CurrentEntity { get; set; }
    }
}

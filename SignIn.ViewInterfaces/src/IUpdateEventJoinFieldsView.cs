/*
 * Add-or-update view over a CLEvent for its join fields, notified when the update succeeds.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface IUpdateEventJoinFieldsView : IAddOrUpdateView<CLEvent>
    {
        /// <summary>
        /// 更新成功
        /// </summary>
        void UpdateFieldsSuccessed();
    }
}

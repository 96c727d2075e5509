/*
 * Base view holding one current entity T, an EntityObjectBase with a parameterless constructor.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface ISingleEntityOperationView<T> : IViewBase
        where T : EntityObjectBase,new()
    {
        /// <summary>
        /// 当前实体
        /// </summary>
        T CurrentEntity { get; set; }
    }
}

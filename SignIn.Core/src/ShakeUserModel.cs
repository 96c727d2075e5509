/*
 * Binds ShakeUser entities to the shake-user data access through the shared base model; the
 * shake-specific members return fixed results and touch no data.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common.Filters;
using SignIn.Common;


namespace SignIn.Core
{
    public class ShakeUserModel : AbstractModelBase<ShakeUser>, IShakeUserModel
    {
        public ShakeUserModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IShakeUserDataAccess>())
        {
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public LibListReturn<ShakeUser> GetTopShakeUserList(string wallId, long itemId, long topn, bool needCount,int timeout)
        {
            // topn, needCount and timeout are not read, so callers get neither a list nor a count.
            return null;
        }

        public long ShakeReady(string wallId, long itemId)
        {
            // Always returns 0.
            return 0;
        }

        /// <summary>
        /// No state is kept between ShakeReady and ShakeStart, so their call order changes nothing.
        /// </summary>
        public ShakeState ShakeStart(string wallId, long itemId)
        {

            // Always returns null.
            return null;
        }
    }
}

/*
 * Serves CLWallSkin entities through the base model, over the wall-skin data access the visitor
 * resolves.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.Core
{
    public class WallSkinModel : AbstractModelBase<CLWallSkin>, IWallSkinModel
    {

        public WallSkinModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IWallSkinDataAccess>())
        {
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public CLWallSkin GetRemoteWallSkin(long skinId)
        {
            // skinId is never read.
            return null;
        }

    }
}

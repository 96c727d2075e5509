/*
 * Gives LuckyItem entities the shared base model behaviour, over the data access the visitor
 * resolves for ILuckyItemDataAccess.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.Core
{
    public class LuckyItemModel : AbstractModelBase<LuckyItem>, ILuckyItemModel
    {

        /// <summary>
        /// The data access is looked up from the shared visitor instance each time a model is
        /// built.
        /// </summary>
        public LuckyItemModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ILuckyItemDataAccess>())
        {
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public LuckyItem GetRemoteLuckyItem(string wallId, long itemId)
        {
            // wallId and itemId are not read.
            return null;
        }
    }

}

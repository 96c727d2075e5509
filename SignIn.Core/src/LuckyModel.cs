/*
 * Reads prize-draw setups by business id and picks one prize item out of a setup.
 */
using System;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.Core
{
    public class LuckyModel : AbstractModelBase<CLLuckyModel>, ILuckyModel
    {
        public LuckyModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ILuckyModelDataAccess>())
        {
        }

        public CLLuckyModel GetRemoteLuckyModel(string id)
        {
            return null;
        }

        public CLLuckyModel GetLuckyModel(string id)
        {
           // The lookup uses the base class's business-id query.
           return GetModelByBusinessId(id);
        }

     

        public LuckyItem GetLuckyItem(string id,long itemId)
        {

            // Returns null when the setup is missing, has no items, or has no item whose
            // LuckyItemId equals itemId.
            var lm = GetLuckyModel(id);
            if (lm == null)
            {
                return null;
            }
            if (lm.LuckyItems == null)
            {
                return null;
            }
            return lm.LuckyItems.FirstOrDefault(x => x.LuckyItemId.Equals(itemId));

        }
    }
}

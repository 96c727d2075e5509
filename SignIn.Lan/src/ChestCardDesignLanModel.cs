/*
 * Serves chest card designs for an event over the LAN service. Both the single-design and
 * all-designs lookups go through RefreshByEventId, which turns a null or failed response into
 * SignInBaseException. Add, delete and priority saves throw LanModelNotSupportedException.
 */
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Lan
{
    public class ChestCardDesignLanModel : IChestCardDesignRemoteModel
    {
        public void AddOrUpdate(ChestCardDesign entity)
        {
            throw new LanModelNotSupportedException();
        }

        public bool Delete(ChestCardDesign entity)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<ChestCardDesign> RefreshByEventId(long eventId, long designId = 0)
        {
            WarpedResponse<List<ChestCardDesign>> cards = QDServiceHelper.GetEventCardDesigns(eventId, designId);
            if (cards == null)
            {
                throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            }
            // A successful response with null data becomes an empty list, so callers get a
            // non-null list on success. A failed response throws with the server's msg text.
            return cards.success ? cards.data ?? new List<ChestCardDesign>() : throw new SignInBaseException(cards.msg);
        }

        public IList<ChestCardDesign> GetEventAllDesigns(long eventId)
        {
            return RefreshByEventId(eventId);
        }

        public ChestCardDesign GetDesignById(long eventId, long designId)
        {
            IList<ChestCardDesign> designs = RefreshByEventId(eventId, designId);
            // A nonzero designId narrows the service query, and the first returned item is taken
            // as the match. An empty list gives null rather than an exception.
            return designs != null && designs.Any() ? designs[0] : null;
        }

        public IList<ChestCardDesign> SaveCardDesignPrioritys(long eventId, List<ChestCardDesign> designs)
        {
            throw new LanModelNotSupportedException();
        }
    }
}

/*
 * Looks up the newest control command record for a wall, narrowed by command type and client type,
 * through the shared model base and the data access resolved for IControlItemCmdDataAccess.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common.Filters;

namespace SignIn.Core
{
    public class ControlItemCmdModel : AbstractModelBase<CLControlItemCmd>, IControlItemCmdModel
    {
        public ControlItemCmdModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IControlItemCmdDataAccess>())
        {
        }

        public CLControlItemCmd GetLastByCmdType(string wallId, SendClientType sendClientType, int cmdType)
        {
            // WallId is the root condition and the two type filters are nested under it; ordering
            // by CreateTime descending makes GetFirstByFilter return the latest match.
            var fc = FilterCondition.CreateFilterCondition("WallId", wallId);

            fc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("CommandType", cmdType));
            fc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SendClientType", sendClientType));
            fc.OrderBy = new OrderByCondition { OrderBy = SignIn.Common.Enums.OrderByType.Desc, OrderKeyName = "CreateTime" };

            return GetFirstByFilter(fc);
        }
    }
}

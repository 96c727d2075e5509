/*
 * Reads sign-in wall records through a data-access object that is resolved once, when the model is
 * constructed, and handed to the base class. Every query goes through helpers inherited from the
 * base class. The current user's walls come from one large page filtered on their user id. Single
 * walls are looked up by business id.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using System;
using System.Collections.Generic;

namespace SignIn.Core
{
    /// <summary>
    /// 签到墙 数据模型层
    /// </summary>
    public class WallModel : AbstractModelBase<CLWall>, IWallModel
    {
        /// <summary>
        /// The base class receives the IWallDataAccess implementation from the
        /// DataAccessInterfaceVisitor singleton, and the inherited paging and lookup helpers use
        /// it.
        /// </summary>
        public WallModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IWallDataAccess>())
        {

        }

        /// <summary>
        /// 抽奖数据访问对象
        /// </summary>
        protected ILuckyModel LuckyModelDataInterface
        {
            get
            {
                // The lottery model is resolved again on each read of this property and is not
                // cached here.
                return BusinessInterfaceVisitor.GetInterface<ILuckyModel>();
            }
        }

        /// <summary>
        /// 获取当前用户创建的所有签到墙
        /// </summary>
        /// <returns></returns>
        public IList<CLWall> GetCurrentUserAllEvents()
        {
            // Matches rows whose UserId equals the current user's id, so
            // ApplicationFramework.CurrentUser must be set before this call.
            FilterCondition condition = new FilterCondition() { KeyName = "UserId", CompareType = FilterCompareType.Equal, IsExtendField = false, Value = ApplicationFramework.CurrentUser.UserId };
            // Asks for page 1 with a page size of 100000, so at most 100000 walls come back in one
            // call.
            PagerDto<CLWall> dto = this.GetPagerByFilter(condition, 1, 100000);
            if (dto != null && dto.Data != null && dto.Data.Count > 0)
            {
                return dto.Data;
            }
            // An empty or missing result returns null, not an empty list, so callers must check
            // for null.
            return null;
        }

        public CLWall GetById(string id)
        {
            return GetModelByBusinessId(id);
        }

        /// <summary>
        /// 刷新签到墙数据信息
        /// </summary>
        /// <param name="wallId">签到墙Id</param>
        /// <returns></returns>
        public CLWall RefershWallInfo(string wallId)
        {
            // Uses the same business-id lookup as GetById, so a refresh re-reads the wall through
            // the base helper.
            return GetModelByBusinessId(wallId);
        }

        public List<CLWall> GetRemoteAllWalls(Action ac)
        {
            return null;
        }

        public CLWall GetRemoteWall(string id)
        {
            return null;
        }


        public CLWall GetRemoteWallNeedUpdate(string id, Action<CLWall> ac)
        {
            return null;
        }

        public long DeleteRemoteWinner(string[] winnerList)
        {
            return 0L;
        }

        public long UpdateRemoteWinner(CLLuckyWinner one)
        {
            return 0L;
        }

        public long UploadWinner(List<CLLuckyWinner> winnerList)
        {
            return 0;
        }

        public long DeleteOneWinner(string userId, string luckyitemId)
        {
            return 0;
        }

        public SOAResponse<string> CreateWall(CLWall wall)
        {
            return null;
        }

        public List<FunModuleAuthInfo> GetFunModuleAuthInfo(string wallId)
        {
            return null;
        }

        public List<ControlFunMenu> GetWallControlFunMenus(string wallId)
        {
            return null;
        }

        public List<ControlItem> GetWallControlItems(string wallId, string moduleName, string id)
        {
            return null;
        }

    }
}

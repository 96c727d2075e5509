/*
 * Keeps CLWall records and reaches the wall service through methods tagged AutoDownload with
 * IWallRemote. These cover reading walls, creating one, and deleting, updating or uploading lucky
 * winners. Untagged methods read current-user events, module auth and control menus or items, and
 * DeleteAll.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IWallModel : IModelBase<CLWall>
    {
        IList<CLWall> GetCurrentUserAllEvents();
        CLWall GetById(string id);
        /// <summary>
        /// Carries no attribute, though its name is about refreshing.
        /// </summary>
        CLWall RefershWallInfo(string wallId);
        [AutoDownload(typeof(IWallRemote))]
        List<CLWall> GetRemoteAllWalls(Action ac);
        [AutoDownload(typeof(IWallRemote))]
        CLWall GetRemoteWall(string id);
        [AutoDownload(typeof(IWallRemote))]
        CLWall GetRemoteWallNeedUpdate(string id, Action<CLWall> ac);
        /// <summary>
        /// The four winner writes pass true as a second AutoDownload argument and return a long.
        /// </summary>
        [AutoDownload(typeof(IWallRemote), true)]
        long DeleteRemoteWinner(string[] winnerList);
        [AutoDownload(typeof(IWallRemote), true)]
        long UpdateRemoteWinner(CLLuckyWinner one);
        [AutoDownload(typeof(IWallRemote), true)]
        long UploadWinner(List<CLLuckyWinner> winnerList);
        [AutoDownload(typeof(IWallRemote), true)]
        long DeleteOneWinner(string userId, string luckyitemId);
        [AutoDownload(typeof(IWallRemote))]
        SOAResponse<string> CreateWall(CLWall wall);
        List<FunModuleAuthInfo> GetFunModuleAuthInfo(string wallId);
        List<ControlFunMenu> GetWallControlFunMenus(string wallId);
        List<ControlItem> GetWallControlItems(string wallId, string moduleName, string id);
        void DeleteAll();
    }
}

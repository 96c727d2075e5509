/*
 * Declares calls for walls: listing and fetching walls and skins, wall people, lucky draw models,
 * items and winners, and deleting, updating and uploading winners. It also covers shake game
 * ready, start and top users, and wall creation.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Walls, lucky draws and shake games on the wall API (wall product).
    /// </summary>
    public interface IWallRemote
    {
        /// <summary>
        /// Several calls take an Action or Action&lt;CLWall&gt; callback besides returning their
        /// result.
        /// </summary>
        List<CLWall> GetRemoteAllWalls(Action ac);
        SOAResponse<List<CLWall>> GetAll(int pageId, int pageSize);
        CLLuckyModel GetRemoteLuckyModel(string id);
        List<CLPerson> GetWallPerson(string wallId, int userType, int page, int pageSize, DateTime updateTime);
        List<CLLuckyWinner> GetLuckyWinnerList(string wallId, int page, int pageSize, Action ac);
        CLWallSkin GetRemoteWallSkin(long skinId);
        CLWall GetRemoteWall(string id);
        CLWall GetRemoteWallNeedUpdate(string id, Action<CLWall> ac);
        long DeleteRemoteWinner(string[] winnerList);
        long DeleteOneWinner(string userId, string luckyitemId);
        long UpdateRemoteWinner(CLLuckyWinner one);
        long UploadWinner(List<CLLuckyWinner> winnerList);
        LuckyItem GetRemoteLuckyItem(string wallId, long itemId);
        /// <summary>
        /// Takes a top count, a flag for whether a count is needed, and an int timeout.
        /// </summary>
        LibListReturn<ShakeUser> GetTopShakeUserList(string wallId, long itemId, long topn, bool needCount, int timeout);
        long ShakeReady(string wallId, long itemId);
        ShakeState ShakeStart(string wallId, long itemId);
        SOAResponse<string> CreateWall(CLWall wall);
    }
}

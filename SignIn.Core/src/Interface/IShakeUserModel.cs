/*
 * Local model of ShakeUser for a wall and item, with a top-n list, ready and start calls tagged
 * AutoDownload with IWallRemote, and DeleteAll.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IShakeUserModel : IModelBase<ShakeUser>
    {
        [AutoDownload(typeof(IWallRemote))]
        LibListReturn<ShakeUser> GetTopShakeUserList(string wallId, long itemId, long topn, bool needCount,int timeout);
        /// <summary>
        /// Unlike the other two tags in this file, this one passes true as a second attribute
        /// argument.
        /// </summary>
        [AutoDownload(typeof(IWallRemote), true)]
        long ShakeReady(string wallId, long itemId);
        [AutoDownload(typeof(IWallRemote))]
        ShakeState ShakeStart(string wallId, long itemId);
        void DeleteAll();
    }
}

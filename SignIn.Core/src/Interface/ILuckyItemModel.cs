/*
 * Local model of LuckyItem, plus one read by wall id and item id that is tagged AutoDownload with
 * IWallRemote.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ILuckyItemModel : IModelBase<LuckyItem>
    {
        [AutoDownload(typeof(IWallRemote))]
        LuckyItem GetRemoteLuckyItem(string wallId, long itemId);
    }
}

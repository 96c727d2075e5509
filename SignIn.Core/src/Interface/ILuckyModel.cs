/*
 * Keeps CLLuckyModel records by string id. Only GetRemoteLuckyModel is tagged AutoDownload with
 * IWallRemote; GetLuckyModel and GetLuckyItem carry no attribute.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ILuckyModel : IModelBase<CLLuckyModel>
    {
        [AutoDownload(typeof(IWallRemote))]
        CLLuckyModel GetRemoteLuckyModel(string id);
        CLLuckyModel GetLuckyModel(string id);
        LuckyItem GetLuckyItem(string id,long itemId);
    }
}

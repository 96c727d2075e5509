using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    /// <summary>
    /// Local model of CLWallSkin, plus a read by skin id tagged AutoDownload with IWallRemote.
    /// </summary>
    public interface IWallSkinModel : IModelBase<CLWallSkin>
    {
        [AutoDownload(typeof(IWallRemote))]
        CLWallSkin GetRemoteWallSkin(long skinId);
    }
}

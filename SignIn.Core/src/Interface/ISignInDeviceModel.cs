/*
 * Local model of CLSignInDevice, where saving is tagged AutoUpload and reading by device code is
 * tagged AutoDownload.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISignInDeviceModel : IModelBase<CLSignInDevice>
    {
        /// <summary>
        /// The new modifier hides the inherited AddOrUpdate; a call made through
        /// IModelBase&lt;CLSignInDevice&gt; binds to the untagged member.
        /// </summary>
        [AutoUpload(typeof(ISignInDeviceRemoteModel))]
        new void AddOrUpdate(CLSignInDevice entity);
        [AutoDownload(typeof(ISignInDeviceRemoteModel))]
        CLSignInDevice GetDeviceByCode(string code);
    }
}

/*
 * Local model of SignInEventDevice with three reads tagged AutoDownload with
 * ISignInEventDeviceRemoteModel: all devices of an event, a filtered page, and a page of devices
 * that can receive messages, excluding one device code.
 */
using System;
using SignIn.Common;
using SignIn.Entity;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISignInEventDeviceModel : IModelBase<SignInEventDevice>
    {
        [AutoDownload(typeof(ISignInEventDeviceRemoteModel))]
        IList<SignInEventDevice> RefreshSignInEventDevices(long eid);
        /// <summary>
        /// Page defaults are 1 and 8. The ids and the status are strings, empty by default.
        /// </summary>
        [AutoDownload(typeof(ISignInEventDeviceRemoteModel))]
        PagerDto<SignInEventDevice> GetPagedSignInEventDevices(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", string status = "");
        [AutoDownload(typeof(ISignInEventDeviceRemoteModel))]
        PagerDto<SignInEventDevice> GetCanReciveMessageDevices(long eid, string excludeDeviceCode);
    }
}

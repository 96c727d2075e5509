/*
 * Declares calls that list an event's sign-in devices, page them with device, spot and status
 * filters, and page the devices that can receive messages, leaving out one device code.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Sign-in devices of an event.
    /// </summary>
    public interface ISignInEventDeviceRemoteModel
    {
        IList<SignInEventDevice> RefreshSignInEventDevices(long eid);
        PagerDto<SignInEventDevice> GetPagedSignInEventDevices(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", string status = "");
        PagerDto<SignInEventDevice> GetCanReciveMessageDevices(long eid, string excludeDeviceCode);
    }
}

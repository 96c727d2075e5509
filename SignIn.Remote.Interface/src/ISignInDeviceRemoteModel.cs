/*
 * Declares remote calls for sign-in devices: saving one device record, and looking a device up by
 * its code.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Registration of this sign-in device.
    /// </summary>
    public interface ISignInDeviceRemoteModel
    {
        void AddOrUpdate(CLSignInDevice device);
        CLSignInDevice GetDeviceByCode(string code);
    }
}

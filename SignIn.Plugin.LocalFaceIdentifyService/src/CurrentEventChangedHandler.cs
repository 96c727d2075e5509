/*
 * Starts the local face engine when the application switches to a real event and the configured
 * face API type is ArcSoft. The handler is found by its source key and checks the flag through
 * FaceApiConfig. It then registers a new LocalPersonRepository with FaceApiProxy before starting
 * the face service, and that order is kept.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.Presenters.DataSynchronizer.Scopes;
using System;
using SignIn.FaceIdentify;
using Velraren.SignIn.LocalFaceEngine;
using Velraren.SignIn.LocalFaceEngine.Services;

namespace SignIn.Plugin.LocalFaceIdentifyService
{
    [ExtendEventHandlerSourceKey("CurrentEventChanged")]
    public class CurrentEventChangedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            if (FaceApiConfig.IsUsedArcSoftLocalFaceApi)
            {
                var eventArgs = args as CurrentEventChangedEventArgs;
                // Args of another type, a missing event and temporary events are all ignored, so
                // nothing is registered or started for them.
                if (eventArgs != null && eventArgs.CurrentEvent != null && !eventArgs.CurrentEvent.IsTemp)
                {
                    FaceApiProxy.RegistLocalPersonRepository(new LocalPersonRepository());
                    FaceServiceHost.Sington.StartFaceService();
                }
            }
        }
    }

    class FaceApiConfig
    {
        public static bool IsUsedArcSoftLocalFaceApi
        {
            get
            {
                // The comparison ignores case, so "arcsoft" also matches, and a null type name
                // yields false.
                return ("ARCSOFT".Equals(Builtin.UsedFaceApiType, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}

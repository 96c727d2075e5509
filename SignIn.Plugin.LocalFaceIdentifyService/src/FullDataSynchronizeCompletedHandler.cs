/*
 * After a successful full download, with ArcSoft selected and face sign-in enabled, registers a
 * new LocalPersonRepository with FaceApiProxy. The repository's queries go to the event join
 * model.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using System;
using Velraren.SignIn.LocalFaceEngine;

namespace SignIn.Plugin.LocalFaceIdentifyService
{
    [ExtendEventHandlerSourceKey("FullDataSynchronizeCompleted")]
    public class FullDataSynchronizeCompletedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            if (FaceApiConfig.IsUsedArcSoftLocalFaceApi && ApplicationFramework.EventFaceAuthorzier != null && ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                var eventArgs = args as DataSynchronizeCompletedEventArgs;
                // A failed or missing result leaves the registered repository as it is.
                if (eventArgs != null && eventArgs.Result != null && eventArgs.Result.DownloadSuccessed)
                {
                    SignIn.FaceIdentify.FaceApiProxy.RegistLocalPersonRepository(new LocalPersonRepository());

                }
            }
        }
    }
}

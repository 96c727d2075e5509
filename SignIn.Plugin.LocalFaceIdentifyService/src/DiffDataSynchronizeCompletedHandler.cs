/*
 * Mirrors a differential data download into the local face library. The work runs only when
 * ArcSoft is selected, face sign-in is enabled and the download succeeded. Each changed join is
 * mapped to a person id through FaceApiProxy.GetPersonId, grouped under its event id as a string.
 * The person is then either removed from the library or refreshed.
 */
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.FaceIdentify;
using Velraren.SignIn.LocalFaceEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Plugin.LocalFaceIdentifyService
{
    [ExtendEventHandlerSourceKey("DiffDataSynchronizeCompleted")]
    public class DiffDataSynchronizeCompletedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            if (FaceApiConfig.IsUsedArcSoftLocalFaceApi && ApplicationFramework.EventFaceAuthorzier != null && ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                var eventArgs = args as DataSynchronizeCompletedEventArgs;
                if (eventArgs != null && eventArgs.Result != null && eventArgs.Result.DownloadSuccessed)
                {
                    // A null join list is treated as empty, so the loop below is skipped.
                    var joins = eventArgs.Result.DownloadResult.Joins ?? new List<CLEventUserJoin>();
                    if (joins.Any())
                    {
                        foreach (var join in joins)
                        {
                            // Deleted joins remove the person. Every other join, whether new or
                            // changed, is passed to RefreshPersonFace.
                            if (join.IsDeleted)
                            {
                                FaceApiProxy.DelPerson(join.EventId.ToString(), FaceApiProxy.GetPersonId(join.EventId, join.SignInCode));

                            }
                            else
                            {
                                FaceApiProxy.RefreshPersonFace(join.EventId.ToString(), FaceApiProxy.GetPersonId(join.EventId, join.SignInCode));

                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Uploads an image file to the remote file upload handler through a signed service URL. It returns
 * the path of the first file the server reports, and can also copy the source file to the matching
 * local place.
 */
using SignIn.Common;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SignIn.Presenters.EventImageUploaders
{
    public class RemoteImageUploader : BaseEventImageUploader
    {
        public RemoteImageUploader(long eid) : base(eid)
        {
        }

        /// <summary>
        /// A blank or missing source returns "". So does a response with no file.
        /// </summary>
        public override string Upload(string srcPath, string copyNewPathToLocalDir = "")
        {
            if (string.IsNullOrEmpty(srcPath) || !System.IO.File.Exists(srcPath))
                return "";
            System.Collections.Specialized.NameValueCollection col = new System.Collections.Specialized.NameValueCollection();
            col.Add("LocalFullPath", srcPath);

            // The source path is sent as a parameter named LocalFullPath. The collection becomes
            // key/value pairs for BuildServiceCallUri, which builds the POST call URI from the
            // handler path, the current user's access token and token secret, and these pairs.
            var colParms = col.AllKeys.Select((xi) => new KeyValuePair<string, string>(xi, col[xi])).ToArray();

            var cookie = ApplicationFramework.CurrentUser;

            List<FileNamePath> files = HttpUploadHelper.MongoUpload(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/common/FileUploadHandler.ashx"), Common.Enums.HttpMethod.POST, cookie.AccessToken, cookie.AccessTokenSecret, colParms).AbsoluteUri,
                srcPath, new System.Collections.Specialized.NameValueCollection(), null);

            if (files == null || files.Count < 1)
                return "";
            var remoteFullPath = files[0].Path;
            // If the new local path has no folder part, the copy is skipped but the remote path is
            // still returned. An empty local path returns "" instead. LanImageUploader behaves the
            // same in both cases.
            if(!string.IsNullOrWhiteSpace(copyNewPathToLocalDir))
            {

                var newFullPath = this.GetRealFullPath(remoteFullPath, copyNewPathToLocalDir);
                if (string.IsNullOrEmpty(newFullPath))
                    return "";
                var dir = System.IO.Path.GetDirectoryName(newFullPath);
                if (!string.IsNullOrEmpty(dir))
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    File.Copy(srcPath, newFullPath, true);
                }

            }
            return remoteFullPath;
        }
    }
}

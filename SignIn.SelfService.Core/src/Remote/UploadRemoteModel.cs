/*
 * Uploads a local file through the file upload handler and returns the stored path of the first
 * uploaded item. It returns "" when the file is missing or nothing comes back.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Remote
{
    public class UploadRemoteModel
    {
        public string UploadLocalFile(string sourceFile)
        {
            // An empty path or an absent file returns "" before any network call is made.
            if (string.IsNullOrEmpty(sourceFile) || !System.IO.File.Exists(sourceFile))
                return "";
            var col = new NameValueCollection {{"LocalFullPath", sourceFile}};
            // The one-entry collection is turned into key/value pairs, giving a single
            // LocalFullPath pair for the service URI.
            var parms = col.AllKeys.Select(xi => new KeyValuePair<string, string>(xi, col[xi])).ToArray();
            var linkUrl = RemoteHelper.BuildServiceCallUri("/common/FileUploadHandler.ashx", HttpMethod.Get, parms);

            var imgList = HttpUploadHelper.MongoUpload(linkUrl.AbsoluteUri, sourceFile, new NameValueCollection(), null);
            if (imgList == null || imgList.Count < 1)
                return "";
            return imgList[0].Path;
        }
    }
}

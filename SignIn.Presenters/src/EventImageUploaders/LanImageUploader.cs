/*
 * Uploads an image file through the LAN service for an event and returns the server path it
 * reports. It can also copy the source file to the matching place under a local folder.
 */
using SignIn.Common;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Interface;
using System.IO;

namespace SignIn.Presenters.EventImageUploaders
{
    public class LanImageUploader : BaseEventImageUploader
    {
        public LanImageUploader(long eid) : base(eid)
        {
        }

        /// <summary>
        /// A blank or missing source returns "" without uploading. A failed response throws with
        /// the server's message. With copyNewPathToLocalDir, the file is copied to
        /// GetRealFullPath(response.data, dir), creating folders as needed and overwriting any
        /// existing file. If that path comes out empty, "" is returned even though the upload
        /// succeeded.
        /// </summary>
        public override string Upload(string srcPath, string copyNewPathToLocalDir = "")
        {
            if (string.IsNullOrEmpty(srcPath) || !File.Exists(srcPath))
                return "";

            var response = Framework.Helper.LanService.QDServiceHelper.UploadAvatar(this.EventId, srcPath, srcPath);
            if (!response.success)
                throw new SignInBaseException(response.msg);

            if (!string.IsNullOrWhiteSpace(copyNewPathToLocalDir))
            {
                var newFullPath = this.GetRealFullPath(response.data, copyNewPathToLocalDir);
                if (string.IsNullOrEmpty(newFullPath))
                    return "";
                var dir = System.IO.Path.GetDirectoryName(newFullPath);
                if(!string.IsNullOrEmpty(dir))
                {
                    if(!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    File.Copy(srcPath, newFullPath,true);
                    return response.data; ;
                }
            }
            return response.data;
        }
    }
}

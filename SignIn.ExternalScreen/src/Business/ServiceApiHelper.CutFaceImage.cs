/*
 * Sends an attendee's cropped face image to the LAN service helper and reduces the reply to a
 * single success flag.
 */
using SignIn.Framework.Helper.LanService;

namespace SignIn.ExternalScreen.Business
{
    /// <summary>
    /// 和主程序的相关服务
    /// </summary>
    public static class ServiceApiHelper
    {
        /// <summary>
        /// 保存与会人头像裁剪图像
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="faceCutImage"></param>
        /// <returns></returns>
        public static bool SaveUserFaceCutImage(string uuid, string faceCutImage)
        {
            var response = QDServiceHelper.SaveUserFaceCutImage(uuid, faceCutImage);
            // Returns true only when the response exists and both its success flag and its data
            // flag are true.
            return response != null && response.success && response.data;
        }
    }
}

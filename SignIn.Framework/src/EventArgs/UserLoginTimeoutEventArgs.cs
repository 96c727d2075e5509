/*
 * Event data for a sign-in machine login timeout, carrying whether the data must be uploaded again
 * and an error message, both set once in the constructor.
 */
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.Framework.EventArgs
{
	/// <summary>
	/// 用户登录签到机超时通知
	/// </summary>
	public class UserLoginTimeoutEventArgs : System.EventArgs
	{
		/// <summary>
		/// 是否需要重新上传数据
		/// </summary>
		public bool NeedUploadData { get; private set; }
		/// <summary>
		/// 错误信息
		/// </summary>
		public string ErrorMessage { get; private set; }

		public UserLoginTimeoutEventArgs(bool needUploadData, string errorMessage)
		{
			NeedUploadData = needUploadData;
			ErrorMessage = errorMessage;
		}
	}
}

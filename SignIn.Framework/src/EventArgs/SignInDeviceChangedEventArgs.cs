/*
 * Event data carrying the sign-in device that became current; the constructor stores it unchecked,
 * so it may be null.
 */
using System;
using SignIn.Entity;

namespace SignIn.Framework.EventArgs
{
	/// <summary>
	/// 签到设备变更事件参数
	/// </summary>
	public class SignInDeviceChangedEventArgs:System.EventArgs
	{
		public SignInDeviceChangedEventArgs(CLSignInDevice device)
		{
			CurrentDevice = device;
		}

		/// <summary>
		/// 当前签到设备
		/// </summary>
		public CLSignInDevice CurrentDevice { get; private set; }
	}
}

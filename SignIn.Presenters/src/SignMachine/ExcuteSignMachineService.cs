/*
 * Static helpers that run actions against a self-service sign-in machine, but only while the
 * application works in that mode. ExcuteActionSignMachine is the gate: it skips null actions and
 * swallows any exception the action throws. Sending a command first needs a non-empty SelfService
 * address. That address becomes QDMServiceHelper's base URL, and SendCmd then runs through the
 * gate.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.ServiceVisitors;
using System;

namespace SignIn.Presenters.SignMachine
{
	public class ExcuteSignMachineService
	{
		public ExcuteSignMachineService()
		{
		}

		/// <summary>
		/// 执行签到机的操作
		/// </summary>
		/// <param name="action"></param>
		public static void ExcuteActionSignMachine(System.Action action)
		{
			if (ApplicationFramework.IsWorkingBySelfServiceMachine == false)
				return;
			if (action == null) return;
			try
			{
				action.Invoke();
			}
			catch (Exception)
			{

			}
		}

        /// <summary>
        /// 执行验证签到机服务地址后的操作
        /// </summary>
        /// <param name="action"></param>
        static void ExcuteValidateAfterAction(System.Action action)
        {
            var url = ApplicationFramework.SelfService;
            if (String.IsNullOrEmpty(url)) return;

            QDMServiceHelper.SetServiceBaseUrl(url);
            ExcuteSignMachineService.ExcuteActionSignMachine(action);
        }

		/// <summary>
		/// 执行发送到签到机
		/// </summary>
		/// <param name="cmdKey"></param>
		/// <param name="message"></param>
		public static void ExcuteSendCmdSignInMachine(string cmdKey, string message)
		{
            ExcuteValidateAfterAction(() =>
			{
				// Command text is the key and message joined by a colon, e.g. key "open" and
				// message "1" give "open:1".
				QDMServiceHelper.SendCmd(string.Format("{0}:{1}", cmdKey, message));
			});
		}
		/// <summary>
		/// 打开签到机隐藏31签到
		/// </summary>
		/// <param name="form"></param>
		public static void OpenSiginMachineHiden31SiginIn(System.Windows.Forms.Form form)
		{
			if (ApplicationFramework.IsWorkingBySelfServiceMachine)
			{
				ExcuteActionSignMachine(() =>
				{
					// Minimizes the form and removes it from the taskbar, then hides the owner
					// window if there is one, otherwise the form itself.
					form.ShowInTaskbar = false;
					form.WindowState = System.Windows.Forms.FormWindowState.Minimized;
					if (form.Owner != null)
                        form.Owner.Hide();
					else
                        form.Hide();
				});
			}
		}

	}
}

/*
 * Login view with login id, password, auth access code and auto-login flag; DoLogin starts login
 * and AutoCompletedSource holds past login logs for input completion.
 */
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface IUserLoginView : IViewBase
    {
        string LoginId { get; set; }
        string Password { get; set; }

        string AuthAccessCode { get; set; }

        bool IsAutoLogin { get; set; }
        void DoLogin();

        /// <summary>
        ///  自动完成数据源
        /// </summary>
        IList<CLLoginLog> AutoCompletedSource { get; set; }
    }
}

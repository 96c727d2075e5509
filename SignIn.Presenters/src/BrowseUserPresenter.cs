/*
 * Loads the logged-in user into the user detail view. When server sync is allowed, it fetches a
 * fresh copy, shows it and stores it as the current login user. Otherwise it shows the cached
 * login user.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using System;
using SignIn.Common;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    ///用户详情Presenter
    /// </summary>
    public class BrowseUserPresenter : AbstractBrowsePresenter<CLUser>
    {
        public BrowseUserPresenter(IBrowserUserView view) : base(view, BusinessInterfaceVisitor.GetInterface<IUserModel>())
        {
        }

        #region 重载AbstractBrowsePresenter相关方法
        
        /// <summary>
        /// 执行界面初始化
        /// </summary>
        /// <param name="args">其他参数</param>
        protected override void DoInitView(params string[] args)
        {
            try
            {
                // Without sync permission, no fetch is made and the cached user is shown as it is.
                if (ApplicationFramework.CurrentParameter.IsAllowSyncServerData)
                {
                    //如果允许同步服务端数据，则更新登录用户
                    CLUser user = ((IUserModel)this.CurrentModel).GetUser(ApplicationFramework.CurrentUser.LoginUser);
                    (this.CurrentView as IBrowserUserView).CurrentEntity = user;
                    //重置登录用户
                    ApplicationFramework.CurrentUser.LoginUser = user;
                }
                else
                {
                    (this.CurrentView as IBrowserUserView).CurrentEntity = ApplicationFramework.CurrentUser.LoginUser;
                }
            }
            catch (Exception)
            {
                (this.CurrentView as IBrowserUserView).CurrentEntity = ApplicationFramework.CurrentUser.LoginUser;
                // The view already shows the cached user at this point, but the error is still
                // passed on to the caller.
                throw;
            }
        }
        #endregion
    }
}

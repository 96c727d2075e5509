/*
 * Main-screen presenter that keeps the view's CurrentEntity, an AppConfig, as the state all its
 * methods share. On init it loads the first stored configuration into the view. Saving copies the
 * logged-in user's credentials and active wall into that configuration and writes it through the
 * model. Logout deletes it, and loading to runtime hands it back to the model. Sign-machine logout
 * checks a code against the user's or the stored one, and the upload sends the current event's
 * offline data.
 */
using System.Reflection;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.ViewInterfaces;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer;

namespace SignIn.Presenters
{
    public class ContainerPresenter : AbstractPresenterBase<AppConfig>
    {
        public ContainerPresenter(IContainerView view, IAppConfigModel model) : base(view, model) { }

        /// <summary>
        /// Resolves the configuration model through BusinessInterfaceVisitor; if that yields null,
        /// the base constructor throws.
        /// </summary>
        public ContainerPresenter(IContainerView view)
            : this(view, BusinessInterfaceVisitor.GetInterface<IAppConfigModel>()) { }

        /// <summary>
        /// 签到机授权码退出登录：授权码须是当前登录（或保存的配置）所用的授权码
        /// </summary>
        public void SignMachineLogout(string authAccessCode, out string msg)
        {
            msg = "";
            var view = (IContainerView)CurrentView;
            var user = ApplicationFramework.CurrentUser;
            // The logged-in user's code wins when non-empty; otherwise the loaded configuration's
            // code is used, and with neither the result is null.
            var currentCode = user != null && !string.IsNullOrEmpty(user.AuthAccessCode)
                ? user.AuthAccessCode
                : (view.CurrentEntity != null ? view.CurrentEntity.AuthAccessCode : null);
            // The comparison is exact, and an empty current code rejects every input, including an
            // empty one.
            if (string.IsNullOrEmpty(currentCode) || currentCode != authAccessCode)
            {
                msg = SR.GetResource("授权码错误！");
                return;
            }
            // On success msg stays empty and the view's logout handler runs through its UI invoke.
            view.UiInvoke(view.LogoutSuccessed);
        }

        /// <summary>
        /// 上传当前会议离线期间的数据；showProgress 时在主界面显示进度
        /// </summary>
        public Framework.DataSynchronizer.DataResult DoUploadData(bool showProgress)
        {
            // ApplicationFramework.CurrentEvent must be set; the view is passed to the uploader
            // only when showProgress is true, otherwise null.
            return new EventDataUploader(ApplicationFramework.CurrentEvent.EventId).Upload(showProgress ? CurrentView : null);
        }
        protected override void DoInitView(params string[] args)
        {
            IContainerView thisView = (IContainerView)CurrentView;
            // Shows the entry assembly version, for example v1.2.0.0.
            thisView.Version = "v" + Assembly.GetEntryAssembly().GetName().Version;
            thisView.UserName = "";

            // A null filter asks the model for the first stored configuration, which may be none.
            AppConfig firstEntity = CurrentModel.GetFirstByFilter(null);
            thisView.CurrentEntity = firstEntity;
        }

        public void LogoutApp()
        {
            IContainerView thisVeiw = (IContainerView) CurrentView;
            // Deletes the saved configuration, then the local database, so logging out leaves no
            // stored credentials.
            CurrentModel.Delete(thisVeiw.CurrentEntity);

            // Runs only after Delete returns, so a failing delete leaves the local database in
            // place.
            MainHelper.删除本地数据库();
        }
        /// <summary>
        /// 保存现在的配置。
        /// CurrentEntity强制使用替换的形式，不更新指定的字段。
        /// </summary>
        public void SaveCurrrentConfig()
        {
            // Creates a configuration when none was loaded, so the first save after login inserts
            // one.
            IContainerView thisVeiw = (IContainerView)CurrentView;
            if (thisVeiw.CurrentEntity == null)
            {
                thisVeiw.CurrentEntity = new AppConfig();
            }
            
            // ApplicationFramework.CurrentUser must be non-null here; these values overwrite
            // whatever the loaded configuration held.
            thisVeiw.CurrentEntity.ActivedUserId = ApplicationFramework.CurrentUser.UserId;
            thisVeiw.CurrentEntity.LoginId = ApplicationFramework.CurrentUser.LoginId;
            thisVeiw.CurrentEntity.LoginPassword = ApplicationFramework.CurrentUser.LoginPassword;
            thisVeiw.CurrentEntity.AccessToken = ApplicationFramework.CurrentUser.AccessToken;
            thisVeiw.CurrentEntity.AccessTokenSecret = ApplicationFramework.CurrentUser.AccessTokenSecret;
            // The active wall id is null when no wall is selected.
            thisVeiw.CurrentEntity.ActivedWallId = ApplicationFramework.CurrentWall?._id;
            // The write runs synchronously on the calling thread, with no background executer or
            // waiting indicator.
            CurrentModel.AddOrUpdate(thisVeiw.CurrentEntity);
        }


        public void LoadCurrentAppConfigToRuntime()
        {
            IAppConfigModel thisModel = (IAppConfigModel)CurrentModel;
            if (thisModel != null)
            {
                // With no stored configuration this is null and is passed to the model as is.
                AppConfig conf = ((IContainerView)CurrentView).CurrentEntity;
                thisModel.LoadAppConfigToRuntime(conf);
            }
        }
    }
}

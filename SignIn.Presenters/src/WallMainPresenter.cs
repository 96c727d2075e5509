/*
 * Links a wall main view to a wall model for CLWall entities. Apart from construction it adds
 * nothing to the base presenter.
 */
using System;
using System.Windows.Forms;
using SignIn.ViewInterfaces;
using SignIn.Entity;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Common;
using SignIn.Common.EventArgs;
using SignIn.Framework;

namespace SignIn.Presenters
{
    /// <summary>
    /// Its private events are never raised or subscribed to in this class.
    /// </summary>
    public class WallMainPresenter : AbstractPresenterBase<CLWall>
    {
        private event EventHandler<WallDataEventArg> OnLuckySettingChanged;
        private event EventHandler<WallDataEventArg> OnNewPeople;
        private event EventHandler<WallDataEventArg> OnNewChat;
        private event EventHandler<WallDataEventArg> OnNewPhotoSelected;
        private event EventHandler<WallDataEventArg> OnNewClient;
        private event EventHandler<WallDataEventArg> OnNewCommand;
        private event EventHandler<WallDataEventArg> OnLuckyRunning;

        /// <summary>
        /// Left empty, so initialising this view sets nothing.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {

        }

        /// <summary>
        /// Requires an IWallModel; unlike the login presenter, there is no overload that looks a
        /// model up.
        /// </summary>
        public WallMainPresenter(IWallMainView view, IWallModel model)
            : base(view, model)
        {

        }

    }
}

/*
 * Presenter for choosing a wall: it runs wall switching and wall-list loading as background work
 * through ThreadedExecuter. It tells subscribers through its two events when each finishes. Both
 * methods expect the model given to the paging base to be an IWallModel.
 */
using System;
using SignIn.Entity;
using SignIn.Core.Interface;
using SignIn.ViewInterfaces;
using SignIn.Common;
using SignIn.Common.EventArgs;
using SignIn.Framework;

namespace SignIn.Presenters
{
    public class SelectWallPresenter : AbstractSuppotPagingPresenter<CLWall>
    {
        public event EventHandler<WallSelectedEventArg> OnEventSelected;
        public event EventHandler<DataLoadCompleteEventArg> OnLoadCompleted;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public SelectWallPresenter(ISelectWallView view, IWallModel model)
            : base(view, model)
        {

        }

        /// <summary>
        /// Order matters: ApplicationFramework.ChangeCurrentWall runs first, then MainHelper's
        /// three refresh calls run for the new wall's id. The completion step raises
        /// OnEventSelected with that id and does not repeat the model check.
        /// </summary>
        public void ChangeSelectedWall(CLWall newWall)
        {
            //处理数据
            ThreadedExecuter
                .Process(() =>
                {
                    IWallModel model_ = CurrentModel as IWallModel;
                    if (model_ != null)
                    {
                        ApplicationFramework.ChangeCurrentWall(newWall);
                        string wallId = newWall._id;
                        MainHelper.更新奖项列表(wallId);
                        MainHelper.更新墙的皮肤设置(wallId);
                        MainHelper.更新获奖用户列表(wallId);
                    }
                })
                .Completed(() =>
                {//完成了新数据的加载
                    if (OnEventSelected != null)
                    {
                        OnEventSelected(this, new WallSelectedEventArg(newWall._id));
                    }
                }).Run();
        }


        /// <summary>
        /// Fetches all walls through the model as background work, then raises OnLoadCompleted with
        /// null data from the completion step.
        /// </summary>
        public void LoadRemoteDataList()
        {
            IWallModel model_ = CurrentModel as IWallModel;
            ThreadedExecuter.Process(() =>
                                    {
                                        var model = (IWallModel)CurrentModel;
                                        model.GetRemoteAllWalls(() =>
                                        {
                                            // Runs in the callback given to GetRemoteAllWalls, so
                                            // that method decides when, or whether,
                                            // DeleteByFilters(null) is called.
                                            model_.DeleteByFilters(null);
                                        });
                                    }
            ).Completed(() =>
            {//完成了新数据的加载
                if (OnLoadCompleted != null)
                {
                    OnLoadCompleted(this, new DataLoadCompleteEventArg(null));
                }
            }).Run();
        }

    }
}

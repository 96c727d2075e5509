// UcBatchAddPhotoContainer: the batch photo wizard's container (missing in the first commit) that UcSelectPhotoPath
// steps in, in its plainest working form on BatchAddJoinPhotoPresenter: it holds the match log (CurrentEntity) and hands
// the matching on to the presenter; UcImportJoinPhotoContainer (V6) adds the steps.
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;

namespace SignIn.Components.UserRegion.JoinListRegion.BatchAddPhoto
{
    public class UcBatchAddPhotoContainer : UcBaseStepContainer, IBatchAddJoinPhotoView
    {
        public UcBatchAddPhotoContainer()
        {
            Load += (s, e) => { if (!DesignMode) Presenter.InitView(); };
        }

        private BatchAddJoinPhotoPresenter _presenter;

        public BatchAddJoinPhotoPresenter Presenter { get { return _presenter ?? (_presenter = CreatePresenter()); } }

        protected virtual BatchAddJoinPhotoPresenter CreatePresenter()
        {
            return new BatchAddJoinPhotoPresenter(this);
        }

        public BatchMatchJoinPhotoLog CurrentEntity { get; set; }

        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        public long GetHasPhotoJoinCount()
        {
            return Presenter.GetHasPhotoJoinCount();
        }

        public void DoMatchJoinPhoto()
        {
            Presenter.DoMatchJoinPhoto();
        }

        /// <summary>
        /// 匹配完成（匹配之后的步骤由具体的向导给出）
        /// </summary>
        public virtual void MatchCompleted()
        {
        }

        public virtual void SaveMatchResultCompleted()
        {
            SaveSuccessed();
        }

        public void SaveSuccessed()
        {
            OnAddOrUpdateSuccessed?.Invoke(this, new AddOrUpdateSuccessedEventArgs(CurrentEntity));
        }

        public void SaveFailed(string failedMessage)
        {
            ShowWarning(failedMessage, "警告");
        }
    }
}

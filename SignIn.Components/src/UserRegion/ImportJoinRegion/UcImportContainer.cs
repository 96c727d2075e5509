// UcImportContainer: the older attendee import container (missing in the first commit) that the import progress step
// UcDoImport runs in, in its plainest working form on ImportEventJoinPresenter: it holds the import log and hands each
// batch and the closing save on to the presenter. Nothing in the first commit opens this older wizard (the v1 importer
// UcEventJoinImporter is the one in use), so it carries only the members its step calls.
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;

namespace SignIn.Components.UserRegion.ImportJoinRegion
{
    public class UcImportContainer : UcBaseStepContainer, IImportEventJoinView
    {
        public UcImportContainer()
        {
            Presenter = new ImportEventJoinPresenter(this);
        }

        public ImportEventJoinPresenter Presenter { get; private set; }

        public ImportEventJoinMatchLog CurrentEntity { get; set; }

        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        /// <summary>
        /// 导入一批参会人员
        /// </summary>
        public void DoImport(IList<CLEventUserJoin> joins)
        {
            Presenter.DoImport(joins);
        }

        /// <summary>
        /// 导入结束：刷新会议数据并下载新的参会人员名单
        /// </summary>
        public void SaveLog()
        {
            Presenter.Save();
        }

        public void ProcessDataCompleted()
        {
            ToNextStep();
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

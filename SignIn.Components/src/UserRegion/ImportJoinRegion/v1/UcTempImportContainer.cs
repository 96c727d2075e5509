/*
 * Serves as a step-container view for configuring an import, turning presenter callbacks into user
 * feedback. A successful save raises OnAddOrUpdateSuccessed carrying CurrentEntity, while a failed
 * save, source-file problems and backup exceptions each become a warning or error dialog.
 */
namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    using SignIn.Entity.Import;
    using SignIn.Framework;
    using SignIn.Framework.Constants;
    using SignIn.Framework.EventArgs;
    using SignIn.Framework.Resource;
    using SignIn.ViewInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Keeps the control out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class UcTempImportContainer : UcBaseStepContainer , IImportEventJoinViewV1, IAddOrUpdateView<ImportConfig>, IAddOrUpdateView, ISingleEntityOperationView<ImportConfig>,IViewBase, IStepContainerView
    {     
        public event EventHandler<SignIn.Framework.EventArgs.AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        #region IAddOrUpdateView 成员
        public void SaveSuccessed()
        {
            // With no subscribers the event is null, so it is raised only when a handler exists;
            // CurrentEntity is passed as it stands, even if null.
            if (OnAddOrUpdateSuccessed != null)
            {
                OnAddOrUpdateSuccessed(this, new AddOrUpdateSuccessedEventArgs(CurrentEntity));
            }
        }

        public void SaveFailed(string failedMessage)
        {
            this.ShowWarning(failedMessage, "警告");
        }
        #endregion

        #region ISingleEntityOperationView 成员
        public virtual ImportConfig CurrentEntity { get; set; }
        #endregion

        #region IImportEventJoinViewV1 成员
        public virtual void ShowSourceFileErrorMessage(List<string> errMessages)
        {
            // A null or empty list shows nothing; otherwise, for example, two messages are joined
            // by KeyChars.EnterNewLine into one two-line error dialog.
            if (errMessages != null && errMessages.Any())
            {
                string msg = String.Join(KeyChars.EnterNewLine, errMessages.ToArray());
                this.ShowError(msg, "错误");
            }
        }

        public virtual void ShowBackupJoinsErrorMessage(Exception e)
        {
            if (e != null)
            {
                this.ShowError(SR.GetResource("备份数据失败：") + e.Message, "错误");
            }
        }

        public virtual bool ShowRetryMessage(Exception e)
        {
            // Returns false for any exception without showing a prompt; subclasses can override
            // this.
            return false;
        }

        #endregion 
    }
}

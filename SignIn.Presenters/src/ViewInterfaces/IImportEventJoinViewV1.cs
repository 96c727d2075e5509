/*
 * Import view that edits an ImportConfig as a step container and reports failures: a list of
 * source file errors, a backup exception, and a retry prompt that answers with a bool.
 */
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Entity.Import;

namespace SignIn.Presenters.ViewInterfaces
{
    public interface IImportEventJoinViewV1 : IAddOrUpdateView<ImportConfig>, IStepContainerView
    {
        void ShowSourceFileErrorMessage(List<string> errMessages);

        void ShowBackupJoinsErrorMessage(System.Exception e);

        bool ShowRetryMessage(System.Exception e);
    }
}

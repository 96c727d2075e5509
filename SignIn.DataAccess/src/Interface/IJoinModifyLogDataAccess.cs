/*
 * Adds to JoinModifyLog storage one write that sets a log's UploadStatus by its id.
 */
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.DataAccess.Interface
{
    public interface IJoinModifyLogDataAccess : IDataAccess<JoinModifyLog>
    {
        void ChangeUploadStatus(long id, UploadStatus newStatus);
    }
}

using System.Linq;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer;
using Xunit;

namespace SignIn.Tests.Core
{
    /// <summary>
    /// The change-log chain that feeds the upload of edited joins: an edit saved through EventJoinModel (of a
    /// join saved before as a download, without a log) is recorded by the program's recorder, and the logs
    /// waiting for upload are those the uploader reads.
    /// </summary>
    public class JoinModifyLogModelTests
    {
        private const long EventId = 9124;

        public JoinModifyLogModelTests()
        {
            // Before the test method is compiled: Mono runs the recorder's static initialiser then.
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
        }

        [Fact]
        public void AJoinEditedInAutoModeWaitsForUploadBesideFailedLogsButNotUploadedOnes()
        {
            var parameter = ApplicationFramework.CurrentParameter;
            var oldState = parameter.NetworkState;
            parameter.ChangeNetworkState(RunNetworkState.Auto);
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId });
            ApplicationFramework.DefaultJoinModifiedLogRecorder = DefaultJoinModifyLogRecorder.Instance;
            var logs = BusinessInterfaceVisitor.GetInterface<IJoinModifyLogModel>();
            var ofEvent = FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
            try
            {
                var joins = new EventJoinModel();
                var join = new CLEventUserJoin { EventId = EventId, RealName = "Li Si", Company = "A", SignInCode = "9124001", NotRecordToModifyLog = true };
                joins.AddOrUpdateBatch(new[] { join }); // saved as a download saves it, then handed to the edit screen
                join.Company = "B";
                joins.AddOrUpdate(join);
                logs.AddOrUpdate(new JoinModifyLog { EventId = EventId, JoinUuid = "failed", Status = UploadStatus.UploadFailed });
                logs.AddOrUpdate(new JoinModifyLog { EventId = EventId, JoinUuid = "done", Status = UploadStatus.UploadSuccessed });

                var waiting = logs.GetWaitUploadLogs(EventId);

                Assert.Equal(new[] { "failed", join.uuid }, waiting.Select(t => t.JoinUuid).OrderBy(t => t == join.uuid).ToArray());
                var edit = waiting.Single(t => t.JoinUuid == join.uuid).FieldList.Single(t => t.Key == "Company");
                Assert.Equal("A", edit.OldValue);
                Assert.Equal("B", edit.Value);
                Assert.Equal(2, logs.GetWaitUploadLogsCount(EventId));
            }
            finally
            {
                new EventJoinModel().DeleteByFilter(ofEvent);
                logs.DeleteByFilter(ofEvent);
                ApplicationFramework.ChangeCurrentEvent(null);
                parameter.ChangeNetworkState(oldState);
            }
        }
    }
}

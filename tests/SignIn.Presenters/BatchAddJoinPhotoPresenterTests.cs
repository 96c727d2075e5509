/*
 * Stores three joins of one event, one with no photo, one with an empty photo and one with a
 * photo. It checks that the presenter counts only the join with a photo. The event is made current
 * before the count and cleared in finally.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// Batch photo import: "部分参会人员已有头像" is asked only when a join of the event has a photo (no photo = null or "").
    /// </summary>
    public class BatchAddJoinPhotoPresenterTests
    {
        private const long EventId = 9014;

        [Fact]
        public void HasPhotoCountSkipsJoinsWithoutPhoto()
        {
            // A running parameter is created only when none exists, since other tests share this
            // static.
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            var ofEvent = FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "Photos", Fields = new List<CLEventUserJoinField>() });
            var model = new EventJoinModel();
            // Clears rows left from an earlier run before adding, so the count sees only these
            // three joins.
            model.DeleteByFilter(ofEvent);
            try
            {
                model.AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "A", uuid = "p-a" });
                model.AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "B", uuid = "p-b", EventUserJoinImage = "" });
                // Only this join has a non-empty EventUserJoinImage; null and "" both count as no
                // photo.
                model.AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "C", uuid = "p-c", EventUserJoinImage = "c.jpg" });

                Assert.Equal(1, new BatchAddJoinPhotoPresenter(null).GetHasPhotoJoinCount());
            }
            finally
            {
                model.DeleteByFilter(ofEvent);
                ApplicationFramework.ChangeCurrentEvent(null);
            }
        }
    }
}

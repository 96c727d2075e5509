/*
 * Print-card log count view that combines both join list contracts and is filtered by a SpotId and
 * a PrintFromType string.
 */
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    public interface IJoinPrintCardLogsCountListView : IJoinListView, ISimpleJoinListView
    {
        long SpotId { get; set; }

        string PrintFromType { get; set; }
    }
}

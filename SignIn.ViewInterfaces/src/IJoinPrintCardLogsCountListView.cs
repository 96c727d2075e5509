/*
 * Join list view that also carries a settable spot id and print-from type.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface IJoinPrintCardLogsCountListView : IJoinListView
    {
        long SpotId { get; set; }

        string PrintFromType { get; set; }
    }
}

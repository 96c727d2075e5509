/*
 * Contract for synchronizing one event's data, with an initialization call and a flag reporting
 * it.
 */
namespace SignIn.Framework.DataSynchronizer
{
    public interface IEventDataSynchronizer
    {
        DataSyncResult SynchronizeEventData(long eid, bool download = true);
        bool Inited { get; }
        void Init();
    }
}

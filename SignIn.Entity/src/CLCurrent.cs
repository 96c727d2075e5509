/*
 * Holds the current user, event and spot ids, plus the connection password, offline flag and run
 * mode.
 */
namespace SignIn.Entity
{
    public class CLCurrent : EntityObjectBase
    {
        public long CurrentUserId { get; set; }
        
        public long CurrentEventId { get; set; }
        
        public long CurrentSpotId { get; set; }

        public string ConnectPassword { get; set; }
        public bool IsOffline { get; set; }
        public QDMode RunMode { get; set; }
    }

    /// <summary>
    /// Member values are the distinct powers of two 1, 2 and 4.
    /// </summary>
    public enum QDMode
    {
        Online=1,
        OffLine=2,
        Network=4,
    }
}

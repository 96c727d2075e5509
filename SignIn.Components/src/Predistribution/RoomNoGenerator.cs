// RoomNoGenerator: hands out new room numbers to DistributionEngine (missing in the first commit); plainest working
// form: the prefix followed by a running number, unique within one generator.
using System.Threading;

namespace SignIn.Components.Predistribution
{
    public class RoomNoGenerator
    {
        public static readonly RoomNoGenerator DefaultRoomNoGenerator = new RoomNoGenerator();

        private int _lastNo;

        /// <summary>
        /// 为一个房间类型取新房间号
        /// </summary>
        public string GetNewRoomNo(string roomType, string prefix)
        {
            return (prefix ?? "") + Interlocked.Increment(ref _lastNo);
        }
    }
}

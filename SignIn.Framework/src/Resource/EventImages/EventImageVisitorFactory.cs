/*
 * Hands out one cached image visitor per event id and holds the database file store that all
 * visitors fall back to.
 */
using System.Collections.Concurrent;
using SignIn.Framework.Interface;

namespace SignIn.Framework.Resource.EventImages
{
    /// <summary>
    /// 会议图片访问器工厂：每个会议一个访问器
    /// </summary>
    public static class EventImageVisitorFactory
    {
        private static readonly ConcurrentDictionary<long, IEventImageVisitor> Visitors = new ConcurrentDictionary<long, IEventImageVisitor>();

        /// <summary>
        /// 图片的数据库存储（启用数据库存储图片时由数据访问层设置），本地没有的图片从这里取
        /// </summary>
        public static IDbFileRepository DbFileRepository { get; set; }

        public static IEventImageVisitor GetEventImageVisitor(long eventId)
        {
            // GetOrAdd returns the same instance for an id on every call; visitors are never
            // removed.
            return Visitors.GetOrAdd(eventId, id => new EventImageVisitor(id));
        }
    }
}

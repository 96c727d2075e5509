/*
 * Keeps an in-process cache of chest card designs in a single shared instance. The designs for
 * whatever event is current when the instance is first created are loaded at that point. After
 * that the cache changes only through the two Refresh overloads: one replaces the whole list, and
 * the other replaces or adds one design by DesignId. Queries filter the cached list by event and
 * by each design's registrant condition. Every access happens inside a lock on the design list, so
 * refreshes and queries from different threads run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.Print.CardDesign
{
    /// <summary>
    /// 活动卡片设计缓存中心
    /// </summary>
    public class EventCardDesignCenter
    {
        /// <summary>
        /// Created with the type, so the constructor's load runs once. If no event is current at
        /// that moment the cache starts empty and stays so until Refresh is called.
        /// </summary>
        public static readonly EventCardDesignCenter Instance = new EventCardDesignCenter();//唯一实例  

        /// <summary>
        /// 卡片所有设计，由于后期增加了应用、修改设计等修改操作，为防止并发修改，这里需要进行同步锁定
        /// </summary>
        private readonly List<ChestCardDesign> _designs = new List<ChestCardDesign>();

        /// <summary>
        /// 私有构造保证只有本类可以创建实例，外层代码不可创建实例
        /// </summary>
        private EventCardDesignCenter()
        {
            lock (_designs)
            {
                // The design model is fetched through the service visitor.
                var designModel = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();
                //加载所有活动卡片设计
                if (ApplicationFramework.CurrentEvent != null)
                {
                    var allDesigns = designModel.GetEventAllDesigns(ApplicationFramework.CurrentEvent.EventId);
                    if (allDesigns != null) _designs.AddRange(allDesigns);
                }
            }
        }

        /// <summary>
        /// 刷新指定设计列表，在数据来源更新时，调用。
        /// 由于当前设计作为活动级别缓存，所以如果人员导入等操作改动数据源结构，需要更新对应活动的设计缓存。
        /// </summary>
        public void Refresh(IList<ChestCardDesign> designs)
        {
            lock (_designs)
            {
                // The list is cleared even when the argument is null or empty, which leaves the
                // cache empty.
                _designs.Clear();
                if (designs != null && designs.Any())
                {
                    _designs.AddRange(designs);
                }                
            }
        }
        /// <summary>
        /// 刷新指定设计，如果包含，则刷新，否则添加
        /// </summary>
        /// <param name="design"></param>
        public void Refresh(ChestCardDesign design)
        {
            if (design == null) return;
            lock (_designs)
            {
                // The replaced design is removed and the new one appended, so it moves to the end
                // of the list.
                var d = _designs.FirstOrDefault(t => t.DesignId == design.DesignId);
                if (d != null)
                    _designs.Remove(d);
                _designs.Add(design);
            }
        }


        /// <summary>
        /// 获取注册人对应的合适的卡片设计列表
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public IList<ChestCardDesign> GetJoinAppliedDesigns(CLEventUserJoin join)
        {
            if (join == null) throw new System.ArgumentNullException("join");
            lock (_designs)
            {
                var source = new List<ChestCardDesign>();
                //先筛选出当前活动追加了过滤条件的设计
                var designs = _designs.Where(t => t.EventId == join.EventId && t.ApplyJoinCondition != null && !t.ApplyJoinCondition.IsEmpty).ToList();
                if (designs.Any())
                {
                    //通过筛选条件筛选出适合的卡片设计
                    var filterd = designs.Where(t => SpotModel.CheckIsMatched(t.ApplyJoinCondition, join));
                    source.AddRange(filterd);
                }
                return source;
            }
        }

        /// <summary>
        /// 获取当前活动的所有卡片设计
        /// </summary>
        /// <returns></returns>
        public IList<ChestCardDesign> GetAllCardDesigns()
        {
            lock (_designs)
            {
                if (ApplicationFramework.CurrentEvent != null)
                {
                    // ToList copies the matches inside the lock, so callers can enumerate the
                    // result without holding the lock.
                    return _designs.Where(t=>t.EventId==ApplicationFramework.CurrentEvent.EventId).ToList();
                }
                return new List<ChestCardDesign>();
            }

        }
        /// <summary>
        /// 获取指定设计
        /// </summary>
        /// <param name="designId"></param>
        /// <returns></returns>
        public ChestCardDesign GetDesignById(long designId)
        {
            lock (_designs)
            {
               // Returns null when no cached design has this id.
               return _designs.FirstOrDefault(t => t.DesignId == designId);
            }
        }
    }
}

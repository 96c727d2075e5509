/*
 * Edits room predistribution for event registrants: pairing two registrants as roommates, clearing
 * a room, making a registrant single, and moving a registrant into a room someone has already
 * checked into. Each editing method hands its body to WorkExecuter.Process. The body changes the
 * in-memory CLEventUserJoin objects and collects every affected registrant in one list. It also
 * builds a list of field descriptors, and the changes are saved in a single BatchEditJoinsByFields
 * call for the current event. The chained Completed callback then tells the view through
 * SaveSuccessed. Lookups and saves all go through CurrentModel cast to IEventJoinModel, with
 * ApplicationFramework.CurrentEvent and CurrentDistributionRule supplying the event and the rule.
 * Only fields named in the descriptor list are passed to the save, so a value set on an object but
 * left out of that list is not part of the batch.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;
using EventCustomFieldType = SignIn.Common.Enums.HYEnum.EventCustomFieldType;

namespace SignIn.Presenters.Predistribution
{
    /// <summary>
    /// 分房间操作主持人
    /// </summary>
    public class DistributeJoinRoomPresenter : EventJoinSignInResultDetailPresenter
    {
        public DistributeJoinRoomPresenter(ISignInEventJoinDetailView view) : base(view)
        {
        }

        /// <summary>
        /// 按照标准楼宇和房间合住人，设置合住人信息
        /// </summary>
        /// <param name="srcJoin">操作源注册人</param>
        /// <param name="partner">搜索到的合住人，只会存在一个合住人</param>
        /// <param name="newVirtualRoomNo">新的虚拟房间号</param>
        public void UpdatePartner(CLEventUserJoin srcJoin, CLEventUserJoin partner, string newVirtualRoomNo)
        {
            // A null argument returns at once, with no progress display and no SaveSuccessed call
            // on the view.
            if (srcJoin == null || partner == null) return;

            // Process receives the work as a delegate, Completed attaches the view notification,
            // and Run starts the chain.
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在分配合住人..."), true);

                var joinModel = (IEventJoinModel)CurrentModel;

                // The three original room numbers are captured before the next lines overwrite the
                // virtual room numbers; the cleanup lookups further down need the old values.
                var originRealRoomNo = srcJoin.GetRealRoomNo();
                var originVirtualRoomNo = srcJoin.GetVirtualRoomNo();
                var partnerVirtualRoom = partner.GetVirtualRoomNo();
                // These three columns are saved for every call; RealRoomNo and the room-capacity
                // field are appended below only when their conditions hold.
                var fields = new List<CLEventUserJoinField>()
                                 {
                                     new CLEventUserJoinField(){FieldName = "VirtualRoomNo",FieldType = EventCustomFieldType.单行文本},
                                     new CLEventUserJoinField(){FieldName = "PredistributeHotel",FieldType = EventCustomFieldType.单行文本},
                                     new CLEventUserJoinField(){FieldName = "PredistributePartnerNames",FieldType = EventCustomFieldType.单行文本}
                                 };

                //设置合住人关系
                partner.SetVirtualRoomNo(newVirtualRoomNo);
                // Both registrants now share the new virtual room. The partner takes the
                // operator's hotel, and each stores the other's RealName, so pairing A with B
                // writes B's name on A and A's name on B.
                srcJoin.SetVirtualRoomNo(newVirtualRoomNo);
                partner.PredistributeHotel = srcJoin.PredistributeHotel;
                partner.PredistributePartnerNames = srcJoin.RealName;
                srcJoin.PredistributePartnerNames = partner.RealName;

                //如果操作者已经有了实际房间号，则给新房间号也设置上实际房间号
                if (!string.IsNullOrEmpty(originRealRoomNo))
                {
                    // The partner moves into the operator's real room only when the operator has
                    // one; otherwise the partner's real room is untouched and RealRoomNo is not in
                    // the save list.
                    partner.SetRealRoomNo(originRealRoomNo);
                    fields.Add(new CLEventUserJoinField(){FieldName = "RealRoomNo",FieldType = EventCustomFieldType.单行文本});
                }

                // The pair is always saved; anyone whose pairing is broken by this move is
                // appended below.
                var joinList = new List<CLEventUserJoin>{srcJoin,partner};

                //源注册人的原来的标准房间，需要将额外的合住人删除
                if (!string.IsNullOrEmpty(originVirtualRoomNo))   
                {
                    // Everyone else in the operator's old virtual room loses the partner name.
                    // Their virtual room number is kept. The lookup runs before saving, so it can
                    // still return the partner, who is skipped.
                    var vindividuals = joinModel.GetPartnersByVirtualRoomNo(srcJoin.EventId, originVirtualRoomNo);
                    //移除额外的合住人，将其移除
                    if (vindividuals != null && vindividuals.Any())
                    {
                        foreach (var j in vindividuals.Where(t=>t.uuid!=srcJoin.uuid && t.uuid!=partner.uuid))
                        {
                            j.PredistributePartnerNames = "";
                            joinList.Add(j);
                        }
                    }
                }

                //若目标合住人原先已经拥有了标准楼宇，则也需要重置它的被分配者
                if (!string.IsNullOrEmpty(partnerVirtualRoom))
                {
                    // partnerVirtualRoom was captured before the partner's room number was
                    // changed, so this is the partner's previous room. Its other occupants lose
                    // their partner names the same way the operator's old roommates do.
                    var partners = joinModel.GetPartnersByVirtualRoomNo(partner.EventId, partnerVirtualRoom);
                    //移除额外的合住人，将其移除
                    if (partners != null && partners.Any())
                    {
                        foreach (var j in partners.Where(t => t.uuid != partner.uuid && t.uuid != srcJoin.uuid))
                        {
                            j.PredistributePartnerNames = "";
                            joinList.Add(j);
                        }
                    }

                }

                #region 设置该标准房间的最大可入住人数
                // The capacity column is written only when the current rule defines one; without a
                // rule nothing is set.
                var nowRule = ApplicationFramework.CurrentDistributionRule;
                if (nowRule != null && nowRule.HasRoomMaxPresonCountField)
                {
                    var prf = new CLEventUserJoinField()
                    {
                        FieldName = nowRule.FieldConfig.RoomMaxPresonCountFieldName,
                        FieldType = EventCustomFieldType.单行文本
                    };
                    fields.Add(prf);
                    // Capacity 2 is set on the pair only. The descriptor still goes into the
                    // shared list, so it is also passed for the displaced roommates added to
                    // joinList above.
                    srcJoin.SetEventJoinFieldValue(prf, 2);
                    partner.SetEventJoinFieldValue(prf, 2);
                }

                #endregion


                //更新数据
                joinModel.BatchEditJoinsByFields(ApplicationFramework.CurrentEvent.EventId,joinList, fields, true);

                // The save runs against ApplicationFramework.CurrentEvent.EventId, while the
                // lookups above use the registrants' own EventId.
                ShowProgress(100, "");
            })
                .Completed(() => {
                    // The view may already be gone by the time the work completes, so the
                    // notification is skipped in that case.
                    if (CurrentView != null)
                    {
                        CurrentView.SaveSuccessed();
                    }
                })
                .Run();
        }

        /// <summary>
        /// 清除注册人的分房关系
        /// </summary>
        /// <param name="join"></param>
        public void ClearPredistribute(CLEventUserJoin join)
        {
            // Only a registrant with a virtual room is processed; someone with just a real room
            // returns here unchanged.
            if (join == null || string.IsNullOrEmpty(join.GetVirtualRoomNo())) return;

            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在清除预分配记录..."), true);

                var joinModel = (IEventJoinModel)CurrentModel;

                //获取标准房间的所有合住人
                var partners = joinModel.GetPartnersByVirtualRoomNo(join.EventId, join.GetVirtualRoomNo());
                
                // Every registrant the lookup returns for this virtual room is cleared together in
                // one batch.
                if (partners.Any())
                {
                    //将分房信息清除
                    foreach (var partner in partners)
                    {
                        // VirtualRoomNo, the partner names and the hotel are cleared and saved.
                        partner.PredistributePartnerNames = "";
                        partner.PredistributeHotel = "";
                        // RealRoomNo is neither cleared nor listed in the save, so real-room
                        // assignments survive the clearing.
                        partner.SetVirtualRoomNo("");
                    }

                    //批量更新
                    joinModel.BatchEditJoinsByFields(ApplicationFramework.CurrentEvent.EventId,partners,
                                                     new[]
                                                         {
                                                             new CLEventUserJoinField() {FieldName = "VirtualRoomNo"},
                                                             new CLEventUserJoinField() {FieldName = "PredistributePartnerNames"},
                                                             new CLEventUserJoinField() {FieldName = "PredistributeHotel"}
                                                         }, true);
                }
                // The passed-in object is reset only after the save. It reaches storage only if
                // the lookup returned that registrant, so these lines mainly keep the caller's
                // object in step.
                join.SetVirtualRoomNo("");
                join.PredistributePartnerNames = "";
                join.PredistributeHotel = "";

                ShowProgress(100, "");

            })
                .Completed(() =>
                                {
                                    if (CurrentView != null)
                                    {
                                        CurrentView.SaveSuccessed();
                                    }
                                })
                .Run();

        }

        /// <summary>
        /// 获取指定标准房间对应的合住人列表
        /// </summary>
        /// <param name="virtualRoomNo"></param>
        /// <returns></returns>
        public IList<CLEventUserJoin> GetJoinsByVirtualRoomNo(string virtualRoomNo)
        {
            // The lookup is scoped to the current event, not to any registrant's event.
            return ((IEventJoinModel) CurrentModel).GetPartnersByVirtualRoomNo(ApplicationFramework.CurrentEvent.EventId, virtualRoomNo);
        }

        /// <summary>
        /// 获取指定实际房间对应的合住人列表
        /// </summary>
        /// <param name="realRoomNo">酒店房间号</param>
        /// <param name="hotelFieldName">酒店字段</param>
        /// <param name="hotelName">酒店名称</param>
        /// <returns></returns>
        public IList<CLEventUserJoin> GetJoinsByRealRoomNo(string realRoomNo, string hotelFieldName = null, string hotelName = "")
        {
            var joinModel = (IEventJoinModel) CurrentModel;
            // With a hotel field name, the lookup is narrowed to registrants whose hotel field
            // equals hotelName, so room 101 in two hotels stays two rooms. Without one, the room
            // number alone decides.
            if (hotelFieldName != null)
            {
                return joinModel.GetPartnersByRealRoomNo(ApplicationFramework.CurrentEvent.EventId, realRoomNo,
                                                         new CLEventUserJoinField() {FieldName = hotelFieldName},
                                                         hotelName);
            }
            return joinModel.GetPartnersByRealRoomNo(ApplicationFramework.CurrentEvent.EventId, realRoomNo);
        }

        /// <summary>
        /// 获取活动的所有注册人
        /// </summary>
        /// <returns></returns>
        public IList<CLEventUserJoin> GetEventAllJoins()
        {
            var joinModel = (IEventJoinModel)CurrentModel;
            // Reads every registrant of the current event through the same model.
            return joinModel.GetEventAllJoins(ApplicationFramework.CurrentEvent.EventId);
        }

        /// <summary>
        /// 将当前操作者改为单人间
        /// </summary>
        /// <param name="join">操作目标注册人</param>
        /// <param name="rule">当前规则</param>
        /// <param name="hotelName">酒店名</param>
        /// <param name="realRoom">入住的实际房间号，在操作之前由调用者提前生成好</param>
        /// <param name="virtualRoom">虚拟的房间号，在操作之前由调用者提前生成好</param>
        /// <param name="roomType">房间类型</param>
        public void ChangeToSingleBed(CLEventUserJoin join,DistributionRule rule,string hotelName,string realRoom,string virtualRoom,string roomType)
        {
            // A missing registrant or rule returns without doing anything.
            if (join == null || rule==null) return;
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在改为单住..."),true);

                var joinModel = (IEventJoinModel)CurrentModel;
                // Rule fields are matched by name against the event's current field list. A rule
                // field not found there is skipped silently and neither set nor saved.
                var allFields = ApplicationFramework.CurrentEvent.GetCurrentFields(0,false);
                var fields = new List<CLEventUserJoinField>();                
                var originRealRoomNo = join.GetRealRoomNo();
                var originVirtualRoomNo = join.GetVirtualRoomNo();
                // The old hotel is read before the hotel field is overwritten below; it stays null
                // when the rule has no hotel field.
                var originHotel = rule.HasHotelField ? join.GetEventJoinFieldValue<string>(rule.FieldConfig.HotelFieldName) : null;
                //酒店
                if (rule.HasHotelField)
                {
                    var f = allFields.FirstOrDefault(t => t.FieldName == rule.FieldConfig.HotelFieldName);
                    if (f != null)
                    {
                        fields.Add(f);
                        join.SetEventJoinFieldValue(f, hotelName);
                        join.PredistributeHotel = hotelName;
                    }
                }
                //房间类型
                if (rule.HasRoomTypeField)
                {
                    var f = allFields.FirstOrDefault(t => t.FieldName == rule.FieldConfig.RoomTypeFieldName);
                    if (f != null)
                    {
                        join.SetEventJoinFieldValue(f, roomType);
                        fields.Add(f);
                    }
                }
                //房间最大入住人数
                if (rule.HasRoomMaxPresonCountField)
                {
                    var f = allFields.FirstOrDefault(t => t.FieldName == rule.FieldConfig.RoomMaxPresonCountFieldName);
                    if (f != null)
                    {
                        fields.Add(f);
                        // A single room holds one person, so the capacity column is set to 1.
                        join.SetEventJoinFieldValue(f, 1);
                    }
                }

                //设置分房的房间信息
                join.SetVirtualRoomNo(virtualRoom);
                // The four room columns below are always saved, whatever fields the rule defines.
                fields.Add(new CLEventUserJoinField(){FieldName = "VirtualRoomNo", FieldType = EventCustomFieldType.单行文本});
                join.SetRealRoomNo(realRoom);
                fields.Add(new CLEventUserJoinField(){FieldName = "RealRoomNo", FieldType = EventCustomFieldType.单行文本});
                join.PredistributeHotel = hotelName;
                fields.Add(new CLEventUserJoinField() { FieldName = "PredistributeHotel", FieldType = EventCustomFieldType.单行文本 });
                join.PredistributePartnerNames = "";
                fields.Add(new CLEventUserJoinField(){FieldName = "PredistributePartnerNames",FieldType = EventCustomFieldType.单行文本});

                //获取原来房间的合住人，并且将其分房关系解除
                var joins = new List<CLEventUserJoin>(){join};
                // Old real-room mates keep their real room and lose only their partner names. They
                // are saved with the same field list as the operator, including any hotel,
                // room-type and capacity fields.
                if (!string.IsNullOrEmpty(originRealRoomNo))
                {
                    // With a hotel field, the same room number in another hotel is a different
                    // room, so the lookup is narrowed by the hotel value. That value is read before
                    // the hotel field was updated above, so it is the old hotel name.
                    var rpartners= rule.HasHotelField 
                            ?joinModel.GetPartnersByRealRoomNo(join.EventId, originRealRoomNo,
                                                                 new CLEventUserJoinField() {FieldName = rule.FieldConfig.HotelFieldName},
                                                                 originHotel)
                            : joinModel.GetPartnersByRealRoomNo(join.EventId, originRealRoomNo);
                    if (rpartners != null)
                    {
                        foreach (var j in rpartners.Where(t=>t.uuid!=join.uuid))
                        {
                            j.PredistributePartnerNames = "";
                            joins.Add(j);
                        }
                    }
                }
                // Old virtual-room mates lose both the virtual room number and the partner names,
                // unlike the real-room mates above, who keep their room.
                if (!string.IsNullOrEmpty(originVirtualRoomNo))
                {
                    var vpartners = joinModel.GetPartnersByVirtualRoomNo(join.EventId, originVirtualRoomNo);
                    if (vpartners != null)
                    {
                        if (vpartners.Any(t=>t.uuid!=join.uuid))
                        {
                            foreach (var j in vpartners.Where(t => t.uuid != join.uuid))
                            {
                                j.SetVirtualRoomNo("");
                                j.PredistributePartnerNames = "";
                                joins.Add(j);
                            }
                        }
                    }
                }
                
                //批量更新数据
                joinModel.BatchEditJoinsByFields(ApplicationFramework.CurrentEvent.EventId,joins, fields, true);

                ShowProgress(100,"");

            })
                .Completed(() =>
                {
                    if (CurrentView != null)
                    {
                        CurrentView.SaveSuccessed();
                    }
                })
                .Run();
        }

        /// <summary>
        /// 将空房间的被分配人设置为已经入住的注册人
        /// </summary>
        /// <param name="srcJoin">被操作的注册人</param>
        /// <param name="checkInedJoin">已经入住的人</param>
        /// <param name="newVirtualRoomNo">分配的房间的新的虚拟房间号</param>
        public void CheckInEmptyBedRoom(CLEventUserJoin srcJoin ,CLEventUserJoin checkInedJoin, string newVirtualRoomNo)
        {
            // A null argument returns at once, with no progress display and no view notification.
            if (srcJoin == null || checkInedJoin == null) return;

            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在入住房间..."),true);

                // All four room columns are saved for every registrant in joinList, including
                // anyone evicted below.
                var fields = new List<CLEventUserJoinField>()
                                 {
                                     new CLEventUserJoinField(){FieldName = "VirtualRoomNo",FieldType = EventCustomFieldType.单行文本},
                                     new CLEventUserJoinField(){FieldName = "RealRoomNo",FieldType = EventCustomFieldType.单行文本},
                                     new CLEventUserJoinField(){FieldName = "PredistributeHotel",FieldType = EventCustomFieldType.单行文本},
                                     new CLEventUserJoinField(){FieldName = "PredistributePartnerNames",FieldType = EventCustomFieldType.单行文本}
                                 };
                var joinList = new List<CLEventUserJoin>{srcJoin,checkInedJoin};
                var rule = ApplicationFramework.CurrentDistributionRule;
                var eventModel = (IEventJoinModel) CurrentModel;
                // srcJoin takes the checked-in registrant's real room and hotel. Both registrants
                // then share the new virtual room and store each other's names as partners.
                var newRealRoomNo = checkInedJoin.GetRealRoomNo();

                srcJoin.SetRealRoomNo(newRealRoomNo);
                srcJoin.PredistributeHotel = checkInedJoin.PredistributeHotel;
                srcJoin.PredistributePartnerNames = checkInedJoin.RealName;
                checkInedJoin.PredistributePartnerNames = srcJoin.RealName;
                srcJoin.SetVirtualRoomNo(newVirtualRoomNo);
                checkInedJoin.SetVirtualRoomNo(newVirtualRoomNo);

                //目标能分配的人应该都也入住这个实际房间，找到它们，并且将其房间设置为未入住状态

                IList<CLEventUserJoin> im;
                // With a hotel field, srcJoin copies the checked-in registrant's hotel value. The
                // hotel field is added to the save, and the occupant lookup is limited to that
                // hotel.
                if (rule != null && rule.HasHotelField)
                {
                    var hfield = new CLEventUserJoinField()
                                     {FieldName = rule.FieldConfig.HotelFieldName, FieldType = EventCustomFieldType.单行文本};
                    var hotelName = checkInedJoin.GetEventJoinFieldValue<string>(hfield.FieldName);
                    srcJoin.SetEventJoinFieldValue(hfield, hotelName);
                    fields.Add(hfield);
                    // The lookup runs before the batch save, so it returns the room's stored
                    // occupants, not the in-memory changes made above.
                    im = eventModel.GetPartnersByRealRoomNo(checkInedJoin.EventId, newRealRoomNo, hfield, hotelName);
                }
                else
                {
                    im = eventModel.GetPartnersByRealRoomNo(checkInedJoin.EventId, newRealRoomNo);
                }
                if (im != null)
                {
                    // Only occupants who have signed in, other than the checked-in registrant, are
                    // removed from the room: virtual room, real room, hotel and partner names are
                    // all cleared. Occupants who have not signed in keep their assignment.
                    if (im.Any(t => t.uuid !=checkInedJoin.uuid&&t.IsSignIn))
                    {
                        foreach (var item in im.Where(t => t.uuid != checkInedJoin.uuid && t.IsSignIn))
                        {
                            item.SetVirtualRoomNo("");
                            item.SetRealRoomNo("");
                            item.PredistributeHotel = "";
                            item.PredistributePartnerNames = "";
                            joinList.Add(item);
                        }
                    }
                }
                
                //批量更新数据
                eventModel.BatchEditJoinsByFields(ApplicationFramework.CurrentEvent.EventId, joinList, fields, true);

                // Progress is closed only after the batch save has returned.
                ShowProgress(100,"");
            })
                .Completed(() =>
                {
                    if (CurrentView != null)
                    {
                        CurrentView.SaveSuccessed();
                    }
                })
                .Run();

        }
    }
}

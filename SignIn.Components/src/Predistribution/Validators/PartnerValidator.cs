/*
 * Checks the partner that each join has named, for joins whose room holds more than one person.
 * ValidSelectSamePartner first finds names chosen by more joins than allowed, logs errors on both
 * sides and drops those joins. Each remaining join is then matched through
 * Matcher.GetMaxMatchedPartners against all joins and passed through an ordered chain of checks.
 * Each failing check ends with continue, so a join gets at most one finding from the chain.
 * Results are written only to the joins' logs.
 */
using SignIn.Components.Predistribution.Distributors;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Components.Predistribution.Validators
{
    internal class PartnerValidator : BaseValidator
    {
        public PartnerValidator(ValidatedResult result) : base(result) { }

        protected override IList<PredistributionJoin> GetNeedValidJoins()
        {
            // Whitespace-only names are excluded by the Trim test. Joins in a one-person room that
            // name a partner are left to SingleBedRoomValidator.
            return base.GetNeedValidJoins().Where(t => t.RoomMaxPresonCount > 1 && !string.IsNullOrEmpty(t.PartnerName) && t.PartnerName.Trim() != "").ToList();
        }


        public override void DoValidate()
        {

            var joins = GetNeedValidJoins();

            var allJoins = GetAllJoins();

            if (joins.Any())
            {
                // Over-chosen names are removed first, so the checks below do not log again for
                // names already reported.
                joins = ValidSelectSamePartner(joins, allJoins);

                foreach (var item in joins)
                {
                    var maxPartners = Matcher.GetMaxMatchedPartners(item, allJoins, false);
                    //没有找到
                    if (maxPartners.Count == 0)
                    {
                        RecordValidLog(item, SR.GetResource("指定的合住人不在名单内"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error);
                        continue;
                    }
                    // For example, with MaxPartnerCount 1, two joins with the named real name give
                    // a count of 2, which exceeds 1. The item gets one error per match, and each
                    // match gets one error pointing back at the item.
                    if (maxPartners.Count > item.MaxPartnerCount)  //找到多个
                    {
                        RecordValidLogs(item, SR.GetResource("找到多个同名的合住人"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, maxPartners.ToList());
                        foreach (var p in maxPartners)
                        {
                            RecordValidLog(p, SR.GetResource("找到多个同名的合住人"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, item);
                        }
                        continue;
                    }
                    //找到，继续验证其它项
                    var partner = maxPartners[0];
                    // The checks run in a fixed order: errors (a flagged partner, single room,
                    // self, another choice, hotel) come before warnings (gender, move-in,
                    // move-out).
                    if (partner.HasError)
                    {
                        RecordValidLog(item, SR.GetResource("指定的同住人在异常信息名单中"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, partner);
                        continue;
                    }
                    if (partner.RoomMaxPresonCount == 1)
                    {
                        RecordValidLog(item, SR.GetResource("指定的同住人选择的是单人间或者不接受合住"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, partner);
                        RecordValidLog(partner, SR.GetResource("不接受合住时被他人选为合住人"), item.Rule.FieldConfig.RoomMaxPresonCountFieldName, MessageLevel.Error, item);
                        continue;
                    }
                    // A join whose own real name equals its partner name is caught only here,
                    // after the error and capacity checks.
                    if (partner.Id == item.Id)
                    {
                        RecordValidLog(item, SR.GetResource("指定的同住人不能是自己"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, null);
                        continue;
                    }
                    // The choice need not be mutual. A partner who named nobody is accepted, but
                    // one who named someone other than the item's real name (compared ignoring
                    // case) is an error.
                    if (!string.IsNullOrEmpty(partner.PartnerName) && !partner.PartnerName.Equals(item.RealJoin.RealName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordValidLog(item, SR.GetResource("指定的合住人选择了其它人合住"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, partner);
                        continue;
                    }
                    // A hotel mismatch counts only when both sides have a hotel. Hotels are
                    // compared case-sensitively, unlike names.
                    if (!string.IsNullOrEmpty(partner.Hotel) && !string.IsNullOrEmpty(item.Hotel) && !partner.Hotel.Equals(item.Hotel))
                    {
                        RecordValidLog(item, SR.GetResource("合住人选择了不同的酒店"), item.Rule.FieldConfig.HotelFieldName, MessageLevel.Error, partner);
                        RecordValidLog(partner, SR.GetResource("合住人选择了不同的酒店"), item.Rule.FieldConfig.HotelFieldName, MessageLevel.Error, item);
                        continue;
                    }
                    // Skipped when the item has no gender. If the item has a gender but the
                    // partner's gender is null, Equals returns false and a warning is logged.
                    if (!string.IsNullOrEmpty(item.Gender) && !item.Gender.Equals(partner.Gender, StringComparison.InvariantCultureIgnoreCase))
                    {
                        RecordValidLog(item, SR.GetResource("与指定的合住人性别不符"), item.Rule.FieldConfig.GenderFieldName, MessageLevel.Warn, partner);
                        RecordValidLog(partner, SR.GetResource("与指定的合住人性别不符"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Warn, item);
                        continue;
                    }
                    if (item.MoveInTime != partner.MoveInTime)
                    {
                        RecordValidLog(item, SR.GetResource("与指定的合住人入住时间不符"), item.Rule.FieldConfig.MoveInTimeFieldName, MessageLevel.Warn, partner);
                        RecordValidLog(partner, SR.GetResource("与指定的合住人入住时间不符"), item.Rule.FieldConfig.MoveInTimeFieldName, MessageLevel.Warn, item);
                        continue;
                    }
                    if (item.MoveOutTime != partner.MoveOutTime)
                    {
                        RecordValidLog(item, SR.GetResource("与指定的合住人离开时间不符"), item.Rule.FieldConfig.MoveOutTimeFieldName, MessageLevel.Warn, partner);
                        RecordValidLog(partner, SR.GetResource("与指定的合住人离开时间不符"), item.Rule.FieldConfig.MoveOutTimeFieldName, MessageLevel.Warn, item);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// 处理相同合住人
        /// </summary>
        private IList<PredistributionJoin> ValidSelectSamePartner(IList<PredistributionJoin> needValidJoins, IList<PredistributionJoin> allJoins)
        {
            // Each value holds two numbers: [0] is how many joins named this partner, and [1] is
            // the MaxPartnerCount of the first join seen with that name. For example, three joins
            // naming A with MaxPartnerCount 2 give {3, 2}.
            var partnerNames = new Dictionary<string, int[]>();
            foreach (var j in needValidJoins)
            {
                // Keys use the default comparer, so names are matched exactly: case-sensitive and
                // untrimmed.
                if (!partnerNames.ContainsKey(j.PartnerName))
                {
                    partnerNames.Add(j.PartnerName, new int[] { 0, j.MaxPartnerCount });
                }

                partnerNames[j.PartnerName][0] = partnerNames[j.PartnerName][0] + 1;
            }
            // Keeps only the over-chosen names. In the example, 3 > 2, so A is kept.
            partnerNames = partnerNames.Where(t => t.Value[0] > t.Value[1]).ToDictionary(t => t.Key, t => t.Value);
            foreach (var kv in partnerNames)
            {
                var repeatPartnerName = kv.Key;

                var validJoins = needValidJoins.Where(t => t.PartnerName == repeatPartnerName).ToList();

                var repeatPartners = allJoins.Where(t => t.RealJoin.RealName == repeatPartnerName).ToList();
                foreach (var j in validJoins)
                {
                    // Each chooser gets one entry per join bearing that real name, and each such
                    // join gets one entry per chooser. If no join bears the name, each chooser
                    // still gets one entry without a relation.
                    RecordValidLogs(j, SR.GetResource("多个人同时指定一个合住人"), j.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, repeatPartners);
                }
                foreach (var j in repeatPartners)
                {
                    RecordValidLogs(j, SR.GetResource("多个人同时指定一个合住人"), j.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error, validJoins);
                }
            }

            // Joins that named an over-chosen partner are left out of the returned list, so the
            // chain of checks skips them.
            return needValidJoins.Where(t => !partnerNames.ContainsKey(t.PartnerName)).ToList();
        }
    }
}

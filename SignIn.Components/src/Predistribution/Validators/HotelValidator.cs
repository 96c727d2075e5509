/*
 * Marks joins that have no hotel as not to be distributed. When the rule has a partner field, a
 * join can first borrow the hotel of a uniquely matched partner. That hotel is copied into
 * PredistributeHotel, and the join's own Hotel field stays empty.
 */
using SignIn.Framework.Resource;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Components.Predistribution.Validators
{
    internal class HotelValidator:BaseValidator
    {
        public HotelValidator(ValidatedResult result) : base(result)
        {

        }

        public override void DoValidate()
        {
            // Only joins whose Hotel is null or empty are candidates; all the others are left
            // untouched.
            var joins = GetNeedValidJoins().Where(t => string.IsNullOrEmpty(t.Hotel)).ToList();

            if (Result.ValidateRule.HasPartnerField)
            {
                var allJoins = Result.GetAllJoins();
                // The loop runs over a copy because joins.Remove inside it would otherwise break
                // the enumeration.
                foreach (var item in joins.ToList())
                {
                    if (!string.IsNullOrEmpty(item.PartnerName))
                    {
                        var partners = allJoins.Where(t => t.RealJoin.RealName == item.PartnerName).ToList();
                        // The match must be unique and must have a hotel. If two joins share the
                        // partner's real name, the join stays unresolved and is marked below.
                        if (partners.Count == 1 && !string.IsNullOrEmpty(partners[0].Hotel))
                        {
                            item.PredistributeHotel = partners[0].Hotel;
                            joins.Remove(item);
                        }
                    }
                    else
                    {
                        // The reverse direction: this join named nobody, so the code looks for the
                        // one join that named this join's real name.
                        var partners = allJoins.Where(t => t.PartnerName == item.RealJoin.RealName).ToList();
                        if (partners.Count == 1 && !string.IsNullOrEmpty(partners[0].Hotel))
                        {
                            item.PredistributeHotel = partners[0].Hotel;
                            joins.Remove(item);
                        }
                    }
                }
            }
                
            // What is left has no hotel and no unique partner with a hotel, or the rule has no
            // partner field.
            foreach (var join in joins)
            {
                join.IsNotDistribute = true;
            }
        }
    }
}

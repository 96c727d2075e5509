/*
 * DefaultDoubleOrMoreBedRoomValidator does nothing when run. SingleBedRoomValidator logs an error
 * on each join it checks whose room holds one person but which still names a partner.
 */
using SignIn.Framework.Resource;
using System.Linq;

namespace SignIn.Components.Predistribution.Validators
{
    internal class DefaultDoubleOrMoreBedRoomValidator: BaseValidator
    {
        public DefaultDoubleOrMoreBedRoomValidator(ValidatedResult result) : base(result)
        {
        }

        public override void DoValidate()
        {
            
        }
    }

    internal class SingleBedRoomValidator : BaseValidator
    {
        public SingleBedRoomValidator(ValidatedResult result) : base(result)
        {
        }

        public override void DoValidate()
        {
            // The partner name is only tested for null or empty, so a whitespace-only name is
            // still flagged here, unlike in PartnerValidator.
            foreach (var item in GetNeedValidJoins().Where(t => t.RoomMaxPresonCount == 1 && !string.IsNullOrEmpty(t.PartnerName)).ToList())
            {
                RecordValidLog(item, SR.GetResource("单人间不支持合住或此客户不接受合住"), item.Rule.FieldConfig.PartnerFieldName, MessageLevel.Error);
            }
        }
    }

}

/*
 * Wraps the joins and rule in one ValidatedResult and hands that same instance to four validators,
 * so all their findings end up on the same joins. Execut runs them in a fixed sequence: the hotel
 * check (only if the rule has a hotel field), the single-room check, the partner check (only if it
 * has a partner field), then the default validator. It returns the shared result.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity.Predistribution;

namespace SignIn.Components.Predistribution.Validators
{
    public class ValidatorExcecutor
    {
        private readonly IList<PredistributionJoin> _predistributionJoins;

        private readonly ValidatedResult _validatedResult;

        /// <summary>
        /// Both arguments are required, and a null for either throws before any validator is built.
        /// </summary>
        public ValidatorExcecutor(IList<PredistributionJoin> srcJoins, DistributionRule validateRule)
        {
            if (srcJoins == null)
            {
                throw new ArgumentNullException("srcJoins");
            }
            if (validateRule == null)
            {
                throw new ArgumentNullException("validateRule");
            }
            _predistributionJoins = srcJoins;
            _validatedResult = new ValidatedResult(_predistributionJoins, validateRule);
            SingleBedRoomValidator = new SingleBedRoomValidator(_validatedResult);
            PartnerValidator = new PartnerValidator(_validatedResult);
            DefaultDoubleOrMoreRoomValidator = new DefaultDoubleOrMoreBedRoomValidator(_validatedResult);
            HotelValidator = new HotelValidator(_validatedResult);
        }


        protected IValidator SingleBedRoomValidator { get; private set; }
        protected IValidator PartnerValidator { get; private set; }
        protected IValidator DefaultDoubleOrMoreRoomValidator { get; private set; }
        protected IValidator HotelValidator { get; private set; }

        public ValidatedResult Execut()
        {
            DoValidate();

            return _validatedResult;
        }

        /// <summary>
        /// Protected and virtual so that a subclass can change the sequence; the protected
        /// properties let it reach the same validator instances.
        /// </summary>
        protected virtual void DoValidate()
        {
            if (_validatedResult.ValidateRule.HasHotelField)
            {
                HotelValidator.DoValidate();
            }

            SingleBedRoomValidator.DoValidate();

            if (_validatedResult.ValidateRule.HasPartnerField)
            {
                PartnerValidator.DoValidate();
            }
            DefaultDoubleOrMoreRoomValidator.DoValidate();

        }
    }
}

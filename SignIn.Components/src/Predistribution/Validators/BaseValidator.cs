/*
 * Provides the shared base for the predistribution validators. Each validator is given one
 * ValidatedResult at construction, reads its joins from it, and writes its findings onto the joins
 * themselves as log entries. Subclasses implement DoValidate, and may override GetNeedValidJoins
 * to narrow the set they check. GetAllJoins supplies the full list for lookups across joins.
 * RecordValidLogs spreads one message over several related joins.
 */
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Components.Predistribution.Validators
{
    internal abstract class BaseValidator : IValidator
    {
        #region IValidator
        public abstract void DoValidate();
        #endregion

        #region Property
        protected ValidatedResult Result { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// A null result is rejected here, so every member below can use Result without checking
        /// it.
        /// </summary>
        protected BaseValidator(ValidatedResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            Result = result;
        }
        #endregion

        #region Method

        public ValidatedResult GetResult()
        {
            return Result;
        }

        /// <summary>
        /// Virtual so that a subclass can filter this list; PartnerValidator does so.
        /// </summary>
        protected virtual IList<PredistributionJoin> GetNeedValidJoins()
        {
            return Result.GetNeedValidateJoins();
        }

        protected IList<PredistributionJoin> GetAllJoins()
        {
            return Result.GetAllJoins();
        }

        /// <summary>
        /// A null sourceJoin is ignored, so callers can pass a lookup result without checking it
        /// first.
        /// </summary>
        protected void RecordValidLog(PredistributionJoin sourceJoin, string message, string propertyName, MessageLevel level, PredistributionJoin relationJoin = null)
        {
            if (sourceJoin != null)
            {
                sourceJoin.RecordLog(message, propertyName, level, relationJoin);
            }
        }

        protected void RecordValidLogs(PredistributionJoin sourceJoin, string message, string propertyName, MessageLevel level, IList<PredistributionJoin> relationJoins)
        {
            if (sourceJoin != null)
            {
                // With no related joins, one entry without a relation is still written so the
                // message is not lost. With three related joins, three entries are written, each
                // pointing at one of them.
                if (relationJoins == null || relationJoins.Count <= 0)
                {
                    RecordValidLog(sourceJoin, message, propertyName, level);
                    return;
                }

                foreach (var item in relationJoins)
                {
                    RecordValidLog(sourceJoin, message, propertyName, level, item);
                }
            }
        }
        #endregion
    }
}

using System;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners
{
    public static class CombinerFactory
    {
        /// <summary>
        /// Throws ArgumentNullException when there is no current event.
        /// </summary>
        public static ICombiner GetCurrentEventCombiner(JoinModifyLogDataFormat dataType = JoinModifyLogDataFormat.Default)
        {
            return GetEventCombiner(ApplicationFramework.CurrentEvent, dataType);
        }

        /// <summary>
        /// Json gets the JSON combiner; every other format the property combiner (the same choice
        /// as JoinModifiedResultCalculatorFactory).
        /// </summary>
        public static ICombiner GetEventCombiner(CLEvent e, JoinModifyLogDataFormat dataType)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (dataType == JoinModifyLogDataFormat.Json)
            {
                return new JsonCombiner(e);
            }
            return new PropertyCombiner(e);
        }
    }
}

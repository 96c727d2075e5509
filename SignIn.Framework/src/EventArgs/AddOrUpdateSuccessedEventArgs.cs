/*
 * Carries the object produced by an add-or-update operation to event handlers, and rejects null so
 * that OperateData is always set.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class AddOrUpdateSuccessedEventArgs : System.EventArgs
    {
        public AddOrUpdateSuccessedEventArgs(object addOrUpdateData)
        {
            if (addOrUpdateData == null)
                throw new ArgumentNullException("addOrUpdateData");

            OperateData = addOrUpdateData;
        }

        public object OperateData { get; private set; }
    }
}

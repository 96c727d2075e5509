/*
 * Event data carrying the added or updated object. The constructor rejects null, and only the
 * constructor sets OperateData, so readers never see null.
 */
using System;

namespace SignIn.Common.EventArgs
{
    public class AddOrUpdateSuccessedEventArgs : System.EventArgs
    {
        public AddOrUpdateSuccessedEventArgs(object addOrUpdateData)
        {
            if (addOrUpdateData == null)
                throw new ArgumentNullException("addOrUpdateData");

            this.OperateData = addOrUpdateData;
        }

        public object OperateData { get; private set; }
    }

   
}

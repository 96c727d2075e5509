/*
 * Event data carrying a raw payload of any type, together with a text form computed once in the
 * constructor.
 */
using System;
using System.Text;


namespace ExternalDeviceManager.Core
{
    public class RecivedExternalDataEventArgs: EventArgs
    {
        public RecivedExternalDataEventArgs(object recivedData)
        {
            RecivedData = recivedData;
            RecivedDataString = GetRecivedDataString();
        }

        public object RecivedData
        {
            get;
            private set;
        }

        public string RecivedDataString
        {
            get;
            private set;
        }

        /// <summary>
        /// Byte arrays are decoded with Encoding.Default. String arrays give their first element,
        /// or an empty string when empty, and records give their RecordId. Null gives an empty
        /// string, and anything else uses ToString.
        /// </summary>
        private string GetRecivedDataString()
        {
            if (RecivedData == null)
                return  "";

            if (RecivedData is byte[])
            {
                var data = RecivedData as byte[];
                return Encoding.Default.GetString(data);
            }
            else if (RecivedData is string[])
            {
                var data = (string[])RecivedData;
                if (data.Length > 0)
                    return data[0];
            }
            else if (RecivedData is RecordData)
                // A record (e.g. a DirectionRecordData of a channel reader) reads as its card id.
                return ((RecordData)RecivedData).RecordId;
            else
                return RecivedData.ToString();
            return "";
        }
    }
}

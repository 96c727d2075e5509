/*
 * Converts the reader's ID card structures into CardInfo, decoding each byte field as UTF-16LE
 * through Encoding.Unicode. The decoded strings are not trimmed, so any zero padding in a field
 * stays in the string as '\0' characters. The two overloads fill the same text fields; they differ
 * only in where Code comes from.
 */
using SignIn.Entity;
using System.Text;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers
{
    /// <summary>
    /// 身份证信息转换器
    /// </summary>
    public static class IdCardDataConverter
    {
        /// <summary>
        /// Code here is the decoded IDCardNo field.
        /// </summary>
        public static CardInfo Convert(MessageDefine.ll_SFZCardData carddata)
        {
            return new CardInfo
            {
                Name = Encoding.Unicode.GetString(carddata.Name),
                Gender = Encoding.Unicode.GetString(carddata.Sex),
                Folk = Encoding.Unicode.GetString(carddata.Nation),
                BirthDay = Encoding.Unicode.GetString(carddata.Born),
                Address = Encoding.Unicode.GetString(carddata.Address),
                Code = Encoding.Unicode.GetString(carddata.IDCardNo),
                ExpireStart = Encoding.Unicode.GetString(carddata.UserLifeBegin),
                ExpireEnd=Encoding.Unicode.GetString(carddata.UserLifeEnd),
                Agency = Encoding.Unicode.GetString(carddata.GrantDept)
            };
        }

      


        public static CardInfo Convert(MessageDefine.ll_SFZCardData_ID carddata)
        {
            StringBuilder strCardID = new StringBuilder();
            // Each of the first 8 bytes becomes two uppercase hex digits, giving 16 characters;
            // for example bytes 0x01 and 0xAB start the string with "01AB". An array shorter than
            // 8 bytes throws IndexOutOfRangeException.
            for (int i = 0; i < 8; i++)
            {
                strCardID.Append(carddata.cardid[i].ToString("X2"));
            }

            // Code carries the hex card id built above, not card.IDCardNo.
            return new CardInfo()
            {
                Name = Encoding.Unicode.GetString(carddata.card.Name),
                Gender = Encoding.Unicode.GetString(carddata.card.Sex),
                Folk = Encoding.Unicode.GetString(carddata.card.Nation),
                BirthDay = Encoding.Unicode.GetString(carddata.card.Born),
                Address = Encoding.Unicode.GetString(carddata.card.Address),
                Code = strCardID.ToString(),
                ExpireStart = Encoding.Unicode.GetString(carddata.card.UserLifeBegin),
                ExpireEnd=Encoding.Unicode.GetString(carddata.card.UserLifeEnd),
                Agency = Encoding.Unicode.GetString(carddata.card.GrantDept)
            }; 
        }
    }
}

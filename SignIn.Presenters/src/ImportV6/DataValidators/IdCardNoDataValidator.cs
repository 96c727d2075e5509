/*
 * Checks 18-character identity card numbers. In Validate, blank input passes; any other value must
 * match Regexs.IdCardNumber18Regex and end in the right check character. The static IsIdCardNo can
 * be called on its own and rejects blank input, unlike Validate.
 */
using SignIn.Common;
using System;
using System.Text.RegularExpressions;

namespace SignIn.Presenters.ImportV6.DataValidators
{
    /// <summary>
    /// 身份证号格式验证器。
    /// </summary>
    public class IdCardNoDataValidator : IDataValidator
    {
        public bool Validate(object data)
        {
            var sData = "" + data;

            if (string.IsNullOrWhiteSpace(sData))
            {
                return true;
            }

            return IsIdCardNo(sData);
        }
        
        public string[] ValidFieldNames
        {
            get { return new[] { "IdCardNo" }; }
        }

        public string Description
        {
            get
            {
                return SignIn.Framework.Resource.SR.GetResource("身份证号数据格式不正确");
            }
        }

        /// <summary>
        /// 是否为合法的身份证号
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public static bool IsIdCardNo(string cardNo)
        {
            if (string.IsNullOrWhiteSpace(cardNo) || cardNo.Length != 18)
            {
                return false;
            }

            // Match.Value is empty when the pattern does not match, and the branch below then
            // returns false.
            var match = Regexs.IdCardNumber18Regex.Match(cardNo);

            var idCardNo = match.Value;

            if (!string.IsNullOrEmpty(idCardNo))
            {
                int[] factors = new int[] { 0x7, 0x9, 0xa, 0x5, 0x8, 0x4, 0x2, 0x1, 0x6, 0x3, 0x7, 0x9, 0xa, 0x5, 0x8, 0x4, 0x2, };

                String[] checkCodes = new String[] { "1", "0", "X", "9", "8", "7", "6", "5", "4", "3", "2" };

                int weightedSum = 0;
                int i;

                // Only the first 17 characters are weighted, one factor each; the 18th is the
                // check character.
                for (i = 0; i < idCardNo.Length - 1; i++)
                {
                    weightedSum += int.Parse(idCardNo[i].ToString()) * factors[i];
                }

                // The remainder, from 0 to 10, picks the expected check character. For example, a
                // weighted sum of 24 gives 24 % 11 = 2, so the number must end in "X". ToUpper
                // lets a lowercase "x" pass too.
                var checkIndex = weightedSum % 11;

                return checkCodes[checkIndex] == idCardNo.Substring(17).ToUpper();
            }

            return false;
        }
    }
}

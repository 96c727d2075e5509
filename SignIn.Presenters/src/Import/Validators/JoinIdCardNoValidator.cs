/*
 * Validates 18-character identity card numbers. A null participant or an empty value passes.
 * Otherwise the number must match IdCardNumber18Regex and carry the right check character.
 */
using static SignIn.Common.Regexs;
using SignIn.Entity;

namespace SignIn.Presenters.Import.Validators
{
    /// <summary>
    /// 身份证号码验证器
    /// </summary>
    public class JoinIdCardNoValidator : IJoinFieldValueValidator
    {
        #region ------ IJoinFieldValueValidator ------

        /// <summary>
        /// 验证身份证号
        /// </summary>
        public bool Validate(CLEventUserJoin join)
        {
            if (join == null || string.IsNullOrEmpty(join.IdCardNo)) { return true; }

            //简单验证
            return IsIdCardNo(join.IdCardNo);
        }

        public string[] ValidFieldNames { get { return new string[] { "IdCardNo" }; } }
        #endregion

        #region ------ _IsIdCardNo ------

        /// <summary>
        /// 简单验证身份证号
        /// </summary>
        public static bool IsIdCardNo(string cardNo)
        {
            // Any length other than 18 fails before the regex runs.
            if (string.IsNullOrWhiteSpace(cardNo) || cardNo.Length != 18) { return false; }

            string standard = IdCardNumber18Regex.Match(cardNo).Value;
            if (!string.IsNullOrEmpty(standard))//身份证号符合基本规则，尝试身份证号码校验
            {
                int[] weightFactor = new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 }; //加权因子
                string[] valiDateCode = new string[] { "1", "0", "X", "9", "8", "7", "6", "5", "4", "3", "2" }; //校验码检测

                int sum = 0;
                // The first 17 characters are weighted and summed, and the sum modulo 11 indexes
                // the check table. For seventeen 1s the weights add to 100, and 100 % 11 is 1, so
                // the last character must be "0". ToUpper lets a trailing lowercase x match "X".
                for (int i = 0; i < standard.Length - 1; i++)
                {
                    sum += int.Parse(standard[i].ToString()) * weightFactor[i];
                }

                int remainder = sum % 11; //求余。
                return valiDateCode[remainder] == standard.Substring(17).ToUpper();
            }

            return false;
        }
        #endregion
    }
}

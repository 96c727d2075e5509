/*
 * Holds one unique field and the value checked for it. It also holds a JoinsRelation that starts
 * empty for each result and has no public setter.
 */
using SignIn.Entity;

namespace SignIn.Presenters.Import
{
    /// <summary>
    /// 唯一字段的验证结果
    /// </summary>
    public class UniqueKeysValidResult
    {
        public UniqueKeysValidResult(CLEventUserJoinField uniqueField, string uniqueFieldValue)
        {
            UniqueField = uniqueField;
            UniqueValue = uniqueFieldValue;

            Relation = new JoinsRelation();
        }

        public CLEventUserJoinField UniqueField { get; private set; }

        public JoinsRelation Relation { get; private set; }

        public string UniqueValue { get; private set; }
    }
}

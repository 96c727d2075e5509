/*
 * Lists the comparison operators used in filters as the integers 0 to 9. Every name after EndsWith
 * is an alias with the same number as one of those ten members. Parsing any of these spellings
 * therefore gives the same operator.
 */
namespace SignIn.Common.Enums
{
    public enum FilterCompareType
    {
        Equal = 0,
        NotEqual = 1,
        Greater = 2,
        GreaterEqual = 3,
        Less = 4,
        LessEqual = 5,
        Like = 6,
        NotLike = 7,
        StartWith = 8,
        EndsWith = 9,

        // Names other parts use for the values above.
        EqualTo = Equal,
        EqualsTo = Equal,
        NotEquals = NotEqual,
        NotEqualsTo = NotEqual,
        NoEqual = NotEqual,
        GreaterThan = Greater,
        GreatThan = Greater,
        GreaterOrEqual = GreaterEqual,
        GreaterThanOrEqual = GreaterEqual,
        GreatEqual = GreaterEqual,
        GreaterEqualsThan = GreaterEqual,
        GreatthanOrEqual = GreaterEqual,
        LessThan = Less,
        LessOrEqual = LessEqual,
        LessThanOrEqual = LessEqual,
        LessthanOrEqual = LessEqual,
        LessEqualsThan = LessEqual,
        /// <summary>
        /// Contains and Contain both equal Like (6). A switch cannot use Like and Contains as two
        /// case labels, because their constant values are the same.
        /// </summary>
        Contains = Like,
        Contain = Like,
        NotContains = NotLike,
        NotContain = NotLike,
        StartsWith = StartWith,
    }
}

namespace SignIn.Common.Enums
{
    /// <summary>
    /// Like and NotLike are separate from StartWith and EndsWith, which match only one end.
    /// </summary>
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
    }
}

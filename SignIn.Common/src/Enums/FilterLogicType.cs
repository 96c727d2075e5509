namespace SignIn.Common.Enums
{
    public enum FilterLogicType
    {       
        /// <summary>
        /// Starts at 1, so a default 0 matches no named logic type.
        /// </summary>
        And = 1,
        Or = 2,

        // Names other parts use for the values above.
        AND = And,
        AndAlso = And,
        OR = Or,
    }
}

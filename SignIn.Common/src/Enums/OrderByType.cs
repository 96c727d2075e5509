namespace SignIn.Common.Enums
{
    public enum OrderByType
    {
        /// <summary>
        /// Asc = 0 is the default of an unset field.
        /// </summary>
        Asc = 0,
        Desc = 1,

        // Names other parts use for the values above.
        Ascending = Asc,
        ASC = Asc,
    }
}

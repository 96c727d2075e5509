namespace SignIn.Common.Enums
{
    /// <summary>
    /// Storage backend choice; None = 0 is the default when unset.
    /// </summary>
    public enum DataBaseType
    {
        None = 0,
        Sqlite = 1,
        NDatabase = 2,
        Mongodb = 3,

        // Names other parts use for the values above.
        SqLite = Sqlite,
        Ndatabase = NDatabase,
        MongodbBase = Mongodb,
        TXT = 4,
        SQLServer = 5,
    }
}

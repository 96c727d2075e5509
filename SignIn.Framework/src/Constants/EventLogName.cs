/*
 * Supplies the event-log category strings, each equal to its own field name, so callers never
 * repeat literal text.
 */
namespace SignIn.Framework.Constants
{
    public static class EventLogName
    {
        public static string Winner = "Winner";
        public static string DeleteOne = "DeleteOne";
        public static string Delete = "Delete";
        public static string Update = "Update";
        public static string Upload = "Upload";
        public static string NewUpload = "NewUpload";
    }
}

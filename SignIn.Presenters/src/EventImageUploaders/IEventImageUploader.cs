/*
 * Contract for uploading the file at srcPath for EventId; the copy directory defaults to empty.
 */
namespace SignIn.Presenters.EventImageUploaders
{
    internal interface IEventImageUploader
    {
        long EventId { get; }

        string Upload(string srcPath, string copyNewPathToLocalDir = "");
    }
}

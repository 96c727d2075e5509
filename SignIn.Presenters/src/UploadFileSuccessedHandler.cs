/*
 * Delegate taking the source path, the new URL and an untyped tag.
 */
namespace SignIn.Presenters
{
    public delegate void UploadFileSuccessedHandler(string sourcePath, string newUrl, object tag);
}

/*
 * Parameterless delegate for a failed file upload.
 */
namespace SignIn.Presenters
{
    public delegate void UploadFileFailedHandler();
}

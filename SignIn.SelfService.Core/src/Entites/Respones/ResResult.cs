/*
 * Response envelope in which the base Success flag is paired with Data holding either a typed
 * payload or a ResError with an error string.
 */
namespace SignIn.SelfService.Core.Entites.Respones
{
    public class ResResult
    {
        public bool Success { get; set; }
    }

    public class ResSuccessResult<T>: ResResult
    {
        public T Data { get; set; }
    }

    public class ResErrorResult : ResResult
    {
        public ResError Data { get; set; }
    }

    public class ResError
    {
        public string Error { get; set; }
    }
}

/*
 * ServiceException fixed at Warning level with an empty error code.
 */
using SignIn.Common.Enums;


namespace SignIn.Framework.Exceptions
{
    public class WlanException : ServiceException
    {
        public WlanException(string errMessage) : base(ErrLevel.Warning, errMessage) { }
    }
}

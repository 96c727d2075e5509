/*
 * Service exception fixed at the WlanException error level, with an empty error code and the given
 * message.
 */
using SignIn.Common.Enums;

namespace SignIn.Common.Exceptions
{
    public class WlanException : ServiceException
    {
        public WlanException(string errMessage) : base(ErrLevel.WlanException, errMessage)
        {

        }
    }
}

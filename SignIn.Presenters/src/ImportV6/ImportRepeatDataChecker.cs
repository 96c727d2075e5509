/*
 * Declares ImportRepeatDataChecker, an empty class with no members.
 */
using SignIn.Framework;
using SignIn.Entity;

namespace SignIn.Presenters.ImportV6
{
    public class ImportRepeatDataChecker
    {
    }
}

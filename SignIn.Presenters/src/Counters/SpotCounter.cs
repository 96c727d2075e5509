/*
 * Declares a class with no members and no behavior.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.Counters
{
    public class SpotCounter
    {
    }
}

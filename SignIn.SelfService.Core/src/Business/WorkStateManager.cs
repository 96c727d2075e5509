/*
 * Declares a class whose only member is an empty parameterless constructor, holding no state.
 */
using SignIn.Framework.Resource;
using SignIn.Entity;

namespace SignIn.SelfService.Core.Business
{
    public class WorkStateManager
    {
        public WorkStateManager()
        {

        }
    }
}

/*
 * Contract that turns a list of filter conditions into a list of matching uuid strings.
 */
using System.Collections.Generic;
using SignIn.Common.Filters;

namespace SignIn.Framework.FilterParsers.NDatabase
{
    public interface IEventJoinExtFieldSearchHelper
    {
        IList<string> SearchUuid(IList<FilterCondition> filters);
    }
}

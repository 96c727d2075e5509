/*
 * Model for CLGuessUser records. GetRandomList takes a person list, a keep-out list and a topn
 * count and returns a CLPerson array; the model also adds a FilterCondition lookup, filters per
 * wall and source, and DeleteAll.
 */
using SignIn.Common;
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Common.Filters;

namespace SignIn.Core.Interface
{
    public interface IGuessUserModel : IModelBase<CLGuessUser>
    {
        CLPerson[] GetRandomList(IList<CLPerson> 可用名单, IList<CLGuessUser> keepOutList, int topn);
        CLGuessUser GetLastOne(FilterCondition fc);
        IList<FilterCondition> GetFilters(string wallId, string fromtype);
        void DeleteAll();
    }
}

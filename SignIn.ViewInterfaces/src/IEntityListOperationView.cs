/*
 * Base contract for entity list views: it holds the entity list and the current FilterCondition,
 * raises SearchConditionChanged with the search condition, and offers ResetQuery.
 */
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using System;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 实体列表查询视图
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IEntityListOperationView<T> : IViewBase
        where T : EntityObjectBase, new()
    {
        IList<T> Entites { get; set; }

        FilterCondition CurrentCondition { get; set; }

        event EventHandler<SearchConditionChangedEventArgs> SearchConditionChanged;

        void ResetQuery();
    }
}

/*
 * View contract for a list of entities of type T: it holds the shown list and current
 * FilterCondition, and raises OnSearchConditionChanged when the search condition changes.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Common.EventArgs;
using SignIn.Common;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 视图对象的接口
    /// 表示显示实体对象列表的操作包含有修改查询条件变化的事件
    /// </summary>
    /// <typeparam name="T">实体对象</typeparam>
    public interface IEntityListOperationView<T> : IViewBase
        where T : EntityObjectBase, new()
    {
        IList<T> Entites { get; set; }// 存储这个视图中显示的实体列表

        FilterCondition CurrentCondition { get; set; }

        event EventHandler<SearchConditionChangedEventArgs> OnSearchConditionChanged;
    }
}

/*
 * Adds typed page data and a search condition to the paging base. A presenter assigns Entites,
 * whose setter hands the page to DoBindEntites, and every assignment to CurrentCondition raises
 * SearchConditionChanged with the old and new values. Subclasses override DoBindEntites to fill
 * their own controls and call the base so the page control refreshes.
 */
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 实体分页列表的用户控件基类：Presenter 设置 Entites 时绑定到界面（DoBindEntites）
    /// </summary>
    public class UcSupportPagingBase<T> : UcSupportPagingBase, IPagedListOperationView<T>
        where T : EntityObjectBase, new()
    {
        private IList<T> _entites;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<T> Entites
        {
            get { return _entites; }
            set
            {
                // Binding runs on every assignment, including null or the same list, so
                // DoBindEntites receives the value exactly as given.
                _entites = value;
                DoBindEntites(value);
            }
        }

        private FilterCondition _currentCondition;

        /// <summary>
        /// 查询条件；设置时引发 SearchConditionChanged（Presenter 回到第一页重新查询）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual FilterCondition CurrentCondition
        {
            get { return _currentCondition; }
            set
            {
                var old = _currentCondition;
                _currentCondition = value;
                // Raised even when the new condition is the same object as the old one.
                OnSearchConditionChanged(new SearchConditionChangedEventArgs(old, value));
            }
        }

        public event EventHandler<SearchConditionChangedEventArgs> SearchConditionChanged;

        /// <summary>
        /// 引发 SearchConditionChanged（Presenter 回到第一页重新查询）
        /// </summary>
        protected virtual void OnSearchConditionChanged(SearchConditionChangedEventArgs e)
        {
            SearchConditionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 按界面自己的查询条件重新查询（回到第一页）
        /// </summary>
        public virtual void ResetQuery()
        {
            // Assigning the field's own value still goes through the setter, so
            // SearchConditionChanged fires with old and new being the same object.
            CurrentCondition = _currentCondition;
        }

        /// <summary>
        /// 将一页实体绑定到界面；基类只刷新翻页控件
        /// </summary>
        protected virtual void DoBindEntites(IList<T> entites)
        {
            PageMoveControl();
        }
    }
}

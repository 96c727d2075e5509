using System;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 针对形态一致性（CUD部门，仅使用属性加载与设置）的Presenter基类
    /// </summary>
    public abstract class AbstractPresenterBase<TEntity>
        : IPresenterBase<TEntity> where TEntity : EntityObjectBase, new()
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every derived presenter talks to
        /// the same view and model for its whole life.
        /// </summary>
        private readonly IViewBase _viewBase;
        private readonly IModelBase<TEntity> _modelBase;

        /// <summary>
        /// The model is required; passing null for it throws before any field or the executer is
        /// set. The view may be null for a presenter used without a screen (e.g. a login run for
        /// the kiosk), whose executer then shows nothing.
        /// </summary>
        protected AbstractPresenterBase(IViewBase viewBase, IModelBase<TEntity> modelBase)
        {
            if (modelBase == null)
            {
                throw new ArgumentNullException("modelBase");
            }

            this._viewBase = viewBase;
            this._modelBase = modelBase;
            // The executer shares this view, so its waiting indicator and exception handling go
            // through the same screen.
            WorkExecuter = new BackWorkExecuter(viewBase);
        }

        public BackWorkExecuter WorkExecuter { get; private set; }

        public BackWorkExecuter ThreadedExecuter { get { return WorkExecuter; } }

        /// <summary>
        /// 会议业务接口
        /// </summary>
        protected IEventModel EventInterface
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventModel>(); }
        }

        /// <summary>
        /// 显示进度（在视图的等待图层中）
        /// </summary>
        protected void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true)
        {
            CurrentView.ShowProgress(progress, useState, showInWaitingLayer);
        }

        /// <summary>
        /// A null action is ignored; otherwise the view decides how the action is marshalled onto
        /// its UI thread.
        /// </summary>
        protected void UiInvoke(Action action)
        {
            if (action != null)
            {
                CurrentView.UiInvoke(action);
            }
        }

        ///initialze the view's ui element.
        ///In the Constructor. it can't directly use your CurrentView.
        ///because may be your CurrentView is not initialize completed.
        ///such as: does not create the public properties. this may cause null reference exception
        protected abstract void DoInitView(params string[] args);

        protected virtual void PreInitView(params string[] args) { }

        /// <summary>
        /// Order matters: PreInitView runs first so subclasses can prepare state that DoInitView
        /// depends on.
        /// </summary>
        public virtual void InitView(params string[] args)
        {
            PreInitView(args);
            DoInitView(args);
        }

        public IViewBase CurrentView
        {
            get { return _viewBase; }
        }

        public IModelBase<TEntity> CurrentModel
        {
            get { return _modelBase; }
        }

    }
}

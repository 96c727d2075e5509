/*
 * Holds a step's view factory and creates the view lazily, building a new one whenever the
 * previous instance has been disposed.
 */
using System;
using SignIn.Core.ServiceVisitors.Visitors;
using System.Windows.Forms;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 步骤及对应的子界面创建者
    /// 因为实际上，SubStepView是从 StepContainerView上创建的，必须从这个地方等到创建该SubStepView的能力
    /// 即Creator
    /// </summary>
    public class SubStep
    {
        /// <summary>
        /// 步骤及对应的子界面构造函数
        /// </summary>
        /// <param name="creator"></param>
        public SubStep(Func<ISubStepView> creator)
        {
            // A creator is required, because View calls it on first use and after every disposal.
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }
            this.Creator = creator;
        }

        private ISubStepView _view;
        /// <summary>
        /// 子界面
        /// </summary>
        public ISubStepView View
        {
            get
            {
                // The cast requires every view the creator returns to be a UserControl; any other
                // type throws InvalidCastException. Example: after the hosting form disposes the
                // control, the next read of View calls Creator and returns a new instance.
                if (this._view == null || ((UserControl)this._view).IsDisposed)
                {
                    this._view = this.Creator();
                }
                return this._view;
            }
        }

        /// <summary>
        /// 子界面创建者
        /// </summary>
        public Func<ISubStepView> Creator { get; private set; }
    }
}

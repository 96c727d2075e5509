/*
 * Lazily builds and caches the view of one step, and defines the args carried by step-change
 * events.
 */
using System;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    public class SubStep
    {
        public SubStep(Func<ISubStepView> creator)
        {
            // A null creator is rejected here, so View can always invoke it without a check.
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }
            this.Creator = creator;
        }
        private ISubStepView _view;

        public ISubStepView View
        {
            get
            {
                // The view is rebuilt on first access and whenever the cached one has been
                // disposed; it must be a Control, or this cast throws.
                if (_view == null || ((Control)_view).IsDisposed)
                {
                    _view = this.Creator.Invoke();
                }
                return _view;
            }
        }
        public Func<ISubStepView> Creator { get; private set; }
    }
    /// <summary>
    /// Carries the step id and, optionally, its SubStep, which is null when omitted.
    /// </summary>
    public class StepChangeEventArgs : EventArgs
    {
        public StepChangeEventArgs(int stepId,SubStep stepView=null)
        {
            this.StepId = stepId;
            this.StepView = stepView;
        }
        public int StepId { get; private set; }
        public SubStep StepView { get; private set; }
    }
}

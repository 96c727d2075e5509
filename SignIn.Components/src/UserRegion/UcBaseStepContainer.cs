/*
 * Hosts a wizard whose step views are kept in a SortedList keyed by step number. ToNextStep and
 * ToPrevStep find the nearest key above or below CurrentStep and ask the current view whether it
 * may leave. ToStep then docks the target view, hides the other step views and raises
 * OnStepChange. Step numbers need not be contiguous.
 */
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 分步界面的容器：按步骤号顺序在自身中显示各步的界面
    /// </summary>
    public class UcBaseStepContainer : UcBase, IStepContainerView
    {
        private readonly SortedList<int, SubStep> _stepViews = new SortedList<int, SubStep>();

        public SortedList<int, SubStep> StepViews { get { return _stepViews; } }

        /// <summary>
        /// Starts at 0, so before the first ToStep there is no current view unless a step is keyed
        /// 0.
        /// </summary>
        public int CurrentStep { get; private set; }

        public event EventHandler<StepChangeEventArgs> OnStepChange;

        private ISubStepView CurrentView
        {
            get { return StepViews.ContainsKey(CurrentStep) ? StepViews[CurrentStep].View : null; }
        }

        public bool ToNextStep()
        {
            var view = CurrentView;
            // Casting to int? makes FirstOrDefault return null instead of 0 when no higher key
            // exists. With keys 1, 2, 4 and CurrentStep 2, next is 4.
            var next = StepViews.Keys.Where(k => k > CurrentStep).Cast<int?>().FirstOrDefault();
            if (next == null || (view != null && !view.CanToNextStep())) return false;
            return ToStep(next.Value);
        }

        public bool ToPrevStep()
        {
            var view = CurrentView;
            // Keys are sorted ascending, so LastOrDefault gives the nearest lower key, or null
            // when there is none.
            var prev = StepViews.Keys.Where(k => k < CurrentStep).Cast<int?>().LastOrDefault();
            if (prev == null || (view != null && !view.CanToPrevStep())) return false;
            return ToStep(prev.Value);
        }

        /// <summary>
        /// 显示指定步骤的界面（填满容器）并引发 OnStepChange
        /// </summary>
        public bool ToStep(int step)
        {
            if (!StepViews.ContainsKey(step)) return false;
            var control = (Control)StepViews[step].View;
            control.Dock = DockStyle.Fill;
            if (!Controls.Contains(control))
            {
                Controls.Add(control);
            }
            control.BringToFront();
            // Only children that implement ISubStepView are hidden, so other controls in the
            // container stay visible. ToList takes a snapshot before any visibility changes.
            foreach (Control other in Controls.Cast<Control>().Where(c => c != control && c is ISubStepView).ToList())
            {
                other.Visible = false;
            }
            control.Visible = true;
            CurrentStep = step;
            OnStepChange?.Invoke(this, new StepChangeEventArgs(step, StepViews[step]));
            return true;
        }
    }
}

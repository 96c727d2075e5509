/*
 * Base for one wizard step view. Both checks allow moving by default; a subclass overrides them to
 * block its container's ToNextStep or ToPrevStep.
 */
using SignIn.ViewInterfaces;
using System.ComponentModel;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 分步界面中一步的用户控件基类
    /// </summary>
    public class UcBaseSubStep : UcBase, ISubStepView
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStepContainerView OwnerStepContainerView { get; protected set; }

        public virtual bool CanToNextStep() { return true; }

        public virtual bool CanToPrevStep() { return true; }
    }
}

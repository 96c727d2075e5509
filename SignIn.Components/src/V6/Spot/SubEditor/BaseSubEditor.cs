/*
 * Base spot sub-editor control that keeps a reference to its owning editor view and offers
 * overridable defaults: no-op SetSpotInfo and GetSpotInfo and an empty EditorName.
 */
using System;
using SignIn.Components.UserRegion;

namespace SignIn.Components.V6.Spot.SubEditor
{
    public class BaseSubEditor : UcBase, ISpotNavigateSubEditor
    {
        [System.ComponentModel.Browsable(false)]
        public ISpotEditorView OwnerView { get; private set; }

        /// <summary>
        /// This constructor leaves OwnerView null; only the protected one sets it.
        /// </summary>
        public BaseSubEditor()
            : base()
        {
        }

        protected BaseSubEditor(ISpotEditorView ownerView)
        {
            // Rejects a null owner view before OwnerView is set.
            if (ownerView == null)
            {
                throw new ArgumentNullException("ownerView");
            }

            OwnerView = ownerView;
        }

        public virtual void SetSpotInfo()
        {
        }

        public virtual void GetSpotInfo()
        {
        }

        public virtual string EditorName
        {
            get
            {
                return "";
            }
        }
    }
}

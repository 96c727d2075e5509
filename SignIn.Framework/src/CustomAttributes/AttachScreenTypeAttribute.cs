/*
 * Marks a field with an ExtScreenType and an optional CustomeAttachType that defaults to None.
 * Both values are set once in the constructor and can be read only through reflection on that
 * field.
 */
using System;
using SignIn.Framework.ExtScreen;

namespace SignIn.Framework.CustomAttributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class AttachScreenTypeAttribute : Attribute
    {
        public ExtScreenType ScreenType { get; private set; }
        public CustomeAttachType CustomeAttachType { get; private set; }

        public AttachScreenTypeAttribute(ExtScreenType screenType, CustomeAttachType customeAttachType = CustomeAttachType.None)
        {
            ScreenType = screenType;
            CustomeAttachType = customeAttachType;
        }
    }
}

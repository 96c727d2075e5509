using System;

namespace SignIn.Common.Enums
{
    /// <summary>
    /// Values are spaced as bits, WlanException = 0x08, though the enum has no Flags attribute.
    /// </summary>
    public enum ErrLevel
    {
        Exception = 0x00,
        WlanException = 0x08,

        // Names other parts use for the values above.
        Warning = WlanException,
    }
}

/*
 * Mirrors the Win32 BLENDFUNCTION structure: four bytes describing how alpha blending is
 * performed.
 */
using System.Runtime.InteropServices;

namespace SignIn.Framework.Win32
{
    [StructLayout(LayoutKind.Sequential)]
    public struct BLENDFUNCTION
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }
}

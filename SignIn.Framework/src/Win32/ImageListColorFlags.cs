/*
 * Image list color values; CLR_DEFAULT and CLR_HILIGHT share the same value.
 */
namespace SignIn.Framework.Win32
{
    /// <summary>
    /// /// 颜色掩码  
    /// </summary>  
    public enum ImageListColorFlags : uint
    {
        CLR_NONE = 0xFFFFFFFF,
        CLR_DEFAULT = 0xFF000000,
        CLR_HILIGHT = 0xFF000000,
    }
}

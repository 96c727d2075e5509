/*
 * A one-line extension that forwards a string key to SR.GetResource and returns its text
 * unchanged.
 */
using SignIn.Framework.Resource;

namespace SignIn.Components
{
    /// <summary>
    /// 文本资源的扩展写法："key".GetResource() 即 SR.GetResource("key")（UcSearchConditionItem 使用）
    /// </summary>
    internal static class ResourceExt
    {
        public static string GetResource(this string key)
        {
            return SR.GetResource(key);
        }
    }
}

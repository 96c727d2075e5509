/*
 * Status labels for notice posts: three pass through SR.GetResource once at type initialization,
 * while Default stays the literal "--".
 */
using SignIn.Framework.Resource;

namespace SignIn.Framework.Constants
{
    public static class NoticePostStatusDescriptor
    {
        public static readonly string Waitting = SR.GetResource("处理中");
        public static readonly string Fail = SR.GetResource("失败");
        public static readonly string Sucess = SR.GetResource("成功");
        public static readonly string Default = "--";
    }
}

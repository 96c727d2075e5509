using SignIn.Framework;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 控件“当前运行模式不支持”的判断（局域网客户端、离线、外网客户端），与 MouseEnterStyleExButton.IsNotSupport 相同：
    /// 没有运行参数时总是支持。
    /// </summary>
    internal static class NotSupportModel
    {
        internal static bool IsNotSupport(bool notSupportLanClientModel, bool notSupportOfflineModel, bool notSupportPartialClientModel)
        {
            var parameter = ApplicationFramework.CurrentParameter;
            if (parameter == null)
            {
                return false;
            }
            return (notSupportOfflineModel && parameter.IsOffline)
                || (notSupportLanClientModel && parameter.IsLanClient)
                || (notSupportPartialClientModel && parameter.IsPartialClient);
        }
    }
}

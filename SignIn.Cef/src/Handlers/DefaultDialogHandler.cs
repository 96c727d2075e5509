using CefSharp;
using System.Collections.Generic;

namespace SignIn.Cef.Handlers
{
    /// <summary>
    /// Leaves all file dialogs to the browser's built-in handling.
    /// </summary>
    public class DefaultDialogHandler : IDialogHandler
    {
        /// <summary>
        /// //文件弹出框打开之前调用
        /// 不会在Windows上显示文件对话框。 如果未实现或返回为假，则显示默认文件对话框。 callback参数包含用户选择结果
        ///如果你正在运行的CefSharp在沙盒模式下，你将不得不关闭沙盒模式进行这项工作。 之前，会调用上下文菜单允许自定义文件对话框处理程序。
        /// </summary>
        /// <param name="browserControl">ChromiumWebBrowser.</param>
        /// <param name="browser">The browser.</param>
        /// <param name="mode">文件对话框模式.</param>
        /// <param name="title">文件对话框标题.</param>
        /// <param name="defaultFilePath">要显示项目的路径</param>
        /// <param name="acceptFilters">文件选择过滤器，例如“图片文件| *。jpg; *.gif; * .png”</param>
        /// <param name="selectedAcceptFilter">过滤器中的第几个</param>
        /// <param name="callback">文件选择回调</param>
        /// <returns></returns>
        public bool OnFileDialog(IWebBrowser browserControl, IBrowser browser, CefFileDialogMode mode, string title, string defaultFilePath, List<string> acceptFilters, int selectedAcceptFilter, IFileDialogCallback callback)
        {
            // Returning false tells CefSharp to show its default file dialog; the callback is not
            // used.
            return false;
        }
    }
}

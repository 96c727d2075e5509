/*
 * Builds file paths for the screen template system. Static helpers resolve the shipped template,
 * script, style and container files under the application's htmls\screens folder. Each instance
 * resolves the per-event output folder where generated pages are written. GetRelativePath turns
 * absolute paths into links that work from those generated pages.
 */
using SignIn.ExternalScreen.Constants;
using System;
using System.IO;

namespace SignIn.ExternalScreen.Business
{
    /// <summary>
    /// 模板文件路径管理（包含运行时文件路径和系统默认模板文件路径）
    /// </summary>
    public class TemplateFilePathManager
    {
        static TemplateFilePathManager() {
            // These static defaults are set once per app domain; the public setters let them be
            // replaced later, and every helper below reads the current value.
            SystemScreensDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "htmls\\screens");
            SystemExScreenViewContainerPath = Path.Combine(SystemScreensDirPath, "templateContainer\\exScreenViewContainer.html");
            SystemExtScreenEditContainerPath = Path.Combine(SystemScreensDirPath, "templateContainer\\extScreenEditContainer.html");
        }

        /// <summary>
        /// Only the event id is kept; it selects the output folder.
        /// </summary>
        public TemplateFilePathManager(long eventId)
        {
            _eventId = eventId;
        }

        /// <summary>
        /// 系统屏幕模板目录
        /// </summary>
        public static string SystemScreensDirPath { get; set; }

        /// <summary>
        /// 系统预览模式容器路径
        /// </summary>
        public static string SystemExScreenViewContainerPath { get; set; }

        /// <summary>
        /// 系统编辑模式容器路径
        /// </summary>
        public static string SystemExtScreenEditContainerPath { get; set; }

        /// <summary>
        /// 获取模板路径
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public static string GetSystemTemplatePath(string moduleName, string templateName)
        {
            // The suffix lowercases to ".html"; for example, module "m" and template "t" give
            // <base>\htmls\screens\m\template/t.html.
            return Path.Combine(Path.Combine(SystemScreensDirPath, moduleName), "template/" + templateName + ".HTML".ToLower());
        }

        /// <summary>
        /// 获取系统模板JS路径
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="jsName"></param>
        /// <returns></returns>
        public static string GetSystemTemplateJsPath(string moduleName, string jsName)
        {
            return Path.Combine(Path.Combine(SystemScreensDirPath, moduleName), "js/" + jsName + ".JS".ToLower());
        }

        /// <summary>
        /// 获取系统依赖Js路径
        /// </summary>
        /// <param name="jsName"></param>
        /// <returns></returns>
        public static string GetSystemLibJsPath(string jsName)
        {
            return Path.Combine(SystemScreensDirPath, "scripts/libs/" + jsName + ".JS".ToLower());
        }

        /// <summary>
        /// 获取系统Css路径
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="cssName"></param>
        /// <returns></returns>
        public static string GetSystemCssPath(string moduleName, string cssName)
        {
            return Path.Combine(Path.Combine(SystemScreensDirPath, moduleName), "css/" + cssName + ".CSS".ToLower());
        }

        //路径转换
        public static string GetRelativePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return path;
            // The whole path is lowercased so the base directory can be stripped whatever its
            // case; the result is therefore lowercase too.
            string tmpPath = path.ToLower().Replace(AppDomain.CurrentDomain.BaseDirectory.ToLower(), "");
            tmpPath = tmpPath.Replace("\\", "/");
            // Runtime pages sit two folders below the base directory (the runtime folder, then the
            // event id), so ../../ climbs back to it; for example, <base>htmls\screens\m\css/a.css
            // becomes ../../htmls/screens/m/css/a.css.
            return string.Format("../../{0}", tmpPath);
        }

        /// <summary>
        /// 运行时模板文件路径
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public string GetRuntimeTemplatePath(string templateName)
        {
            return Path.Combine(GetRuntimeBasePath(), templateName + ".HTML".ToLower());
        }

        /// <summary>
        /// 获取运行时文件目录
        /// </summary>
        /// <returns></returns>
        public string GetRuntimeBasePath()
        {
            string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultConstants.RuntimeTemplateDirName + "\\" + _eventId);
            // The folder is created on demand, so every call ensures it exists; for example, event
            // 15 maps to <base>\ExternalScreenConfigsV640\15.
            if (!Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }
            return fullPath;
        }

        private long _eventId;
    }

}

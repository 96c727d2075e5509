/*
 * Generates a runnable screen page and writes it to the event's runtime folder. It fills a
 * container HTML file with a template's body, style links, script links and event values.
 * ReleaseTemplate drives these steps. The edit-mode flag chosen at construction selects both the
 * container file and which of the template's CSS and script name lists are used. Shipped files are
 * read from the system screen folder, and links are written relative to the generated page; any
 * marker that is not filled stays in the output as an HTML comment.
 */
using SignIn.Entity;
using SignIn.ExternalScreen.Constants;
using SignIn.ExternalScreen.Entites;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SignIn.ExternalScreen.Business
{
    /// <summary>
    /// 模板发布
    /// </summary>
    public class TemplateReleaseManager
    {
        public TemplateReleaseManager(CLEvent currentEvent,bool isEditMode=false)
        {
            if (currentEvent == null) { throw new ArgumentNullException("currentEvent"); }
            _currentEvent = currentEvent;
            _isEditMode = isEditMode;
            // Output paths are scoped by event id, so each event's pages live in their own folder.
            _templateFilePathManager = new TemplateFilePathManager(_currentEvent.EventId);
        }

        /// <summary>
        /// 发布模板html
        /// </summary>
        /// <returns></returns>
        public void ReleaseTemplate(TemplateScreenInfo templateInfo)
        {
            string sourceTemplatePath = TemplateFilePathManager.GetSystemTemplatePath(templateInfo.ModuleName, templateInfo.TemplateName);
            string releaseTemplatePath = _templateFilePathManager.GetRuntimeTemplatePath(templateInfo.TemplateName);
            string containerHtml = GetContainerHtml();
            // A missing or empty container file means nothing is written, and any previously
            // generated page is left as it was.
            if (!string.IsNullOrEmpty(containerHtml))
            {
                // If the template file is missing, the body marker is replaced with an empty
                // string.
                string sourceTemplateHtml = GetHtmlByPath(sourceTemplatePath);
                containerHtml = containerHtml.Replace(TemplateFieldFlags.BodyValueFlag, sourceTemplateHtml);
                containerHtml = ReplaceCssValue(containerHtml, templateInfo);
                containerHtml = ReplaceJsValue(containerHtml, templateInfo);
                // Event fields are replaced after the body is inserted, so field markers inside
                // the template body are filled too.
                containerHtml = ReplaceEventFields(containerHtml);
                // The save result is not checked, and an existing file is overwritten.
                SaveHtml(releaseTemplatePath, containerHtml);
            }
        }

        /// <summary>
        /// 替换CSS引用
        /// </summary>
        /// <param name="html"></param>
        /// <param name="templateInfo"></param>
        /// <returns></returns>
        private string ReplaceCssValue(string html, TemplateScreenInfo templateInfo)
        {
            // Edit mode uses the Eidt-prefixed lists of the template info.
            List<string> cssnames= _isEditMode ? templateInfo.EidtCssNames : templateInfo.CssNames;
            // With no names, the cssValue marker is left in place.
            if (cssnames != null && cssnames.Count > 0)
            {
                StringBuilder cssContainer = new StringBuilder();
                foreach (string cssName in cssnames)
                {
                    // CSS links are written without checking that the file exists, unlike script
                    // links.
                    string systemCssPath = TemplateFilePathManager.GetRelativePath(TemplateFilePathManager.GetSystemCssPath(templateInfo.ModuleName, cssName));
                    string value = string.Format(DefaultConstants.CssValue, systemCssPath);
                    cssContainer.Append(value);
                }
                if (!string.IsNullOrEmpty(cssContainer.ToString()))
                {
                    html = html.Replace(TemplateFieldFlags.cssFlag, cssContainer.ToString());
                }
            }
            return html;
        }

        /// <summary>
        /// 替换JS引用
        /// </summary>
        /// <param name="html"></param>
        /// <param name="templateInfo"></param>
        /// <returns></returns>
        private string ReplaceJsValue(string html, TemplateScreenInfo templateInfo)
        {
            List<string> paths = new List<string>();
            // Library scripts are listed before template scripts, so their script tags come first
            // in the page and load earlier.
            paths.AddRange(GetLibJsPaths(templateInfo));
            paths.AddRange(GetTemplateJsPaths(templateInfo));
            if (paths.Count > 0)
            {
                StringBuilder jsContainer = new StringBuilder();
                foreach (string jsPath in paths)
                {
                    // Missing script files are skipped; if none exist, the jsValue marker stays
                    // untouched.
                    if (File.Exists(jsPath))
                    {
                        string value = string.Format(DefaultConstants.JsValue, TemplateFilePathManager.GetRelativePath(jsPath));
                        jsContainer.Append(value);
                    }

                }
                if (!string.IsNullOrEmpty(jsContainer.ToString()))
                {
                    html = html.Replace(TemplateFieldFlags.JsFlag, jsContainer.ToString());
                }
            }
            return html;
        }

        /// <summary>
        /// 获取JS依赖
        /// </summary>
        /// <param name="templateInfo"></param>
        /// <returns></returns>
        private List<string> GetLibJsPaths(TemplateScreenInfo templateInfo)
        {
            List<string> paths = new List<string>();
            // Each name maps to <base>\htmls\screens\scripts/libs/<name>.js, which is shared by
            // all modules.
            List<string> jsLibs = _isEditMode ? templateInfo.EidtLibJsNames : templateInfo.LibJsNames;
            if (jsLibs != null && jsLibs.Count > 0)
            {
                foreach (string jslib in jsLibs)
                {
                    paths.Add(TemplateFilePathManager.GetSystemLibJsPath(jslib));
                }
            }
            return paths;
        }

        /// <summary>
        /// 获取模板Js引用
        /// </summary>
        /// <param name="templateInfo"></param>
        /// <returns></returns>
        private List<string> GetTemplateJsPaths(TemplateScreenInfo templateInfo)
        {
            List<string> paths = new List<string>();
            // These resolve inside the template's own module folder as js/<name>.js.
            List<string> templateJsNames = _isEditMode ? templateInfo.EidtTemplateJsNames : templateInfo.TemplateJsNames;
            if (templateJsNames != null && templateJsNames.Count > 0)
            {
                foreach (string templateJsname in templateJsNames)
                {
                    paths.Add(TemplateFilePathManager.GetSystemTemplateJsPath(templateInfo.ModuleName, templateJsname));
                }
            }
            return paths;
        }

        /// <summary>
        /// 替换活动字段值
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string ReplaceEventFields(string html)
        {
            if (!string.IsNullOrEmpty(html))
            {
                var fieldItems = TemplateElements.EventSpecFields;
                if (fieldItems != null)
                {
                    foreach (var field in fieldItems)
                    {
                        // A field named X is looked for in the page as the comment marker
                        // <!--X-->.
                        string fieldFlag = string.Format("<!--{0}-->", field.FieldName);
                        // The value comes from a public property of the event with the same name,
                        // found by reflection; if there is no such property or its value is null,
                        // the marker stays.
                        var property = _currentEvent.GetType().GetProperty(field.FieldName);
                        if (property != null)
                        {
                            object val = property.GetValue(_currentEvent, null);
                            if (val != null)
                            {
                                html = html.Replace(fieldFlag, val.ToString());
                            }
                        }
                        // DateString is filled from the event's DateString() method; if a property
                        // has already replaced the marker, there is nothing left here to replace.
                        if (field.FieldName == "DateString")
                        {
                            html = html.Replace(fieldFlag, _currentEvent.DateString());
                        }
                    }
                }
            }
            return html;
        }

        /// <summary>
        /// 获取容器
        /// </summary>
        /// <returns></returns>
        private string GetContainerHtml()
        {
            string containerHtml = string.Empty;
            // Edit mode reads the edit container and otherwise the view container, both taken from
            // the static paths in TemplateFilePathManager.
            if (_isEditMode)
            {
                containerHtml = GetHtmlByPath(TemplateFilePathManager.SystemExtScreenEditContainerPath);
            }
            else
            {
                containerHtml = GetHtmlByPath(TemplateFilePathManager.SystemExScreenViewContainerPath);
            }
            return containerHtml;
        }

        /// <summary>
        /// 读取路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetHtmlByPath(string path)
        {
            // A null, empty or missing path yields an empty string instead of an exception.
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    return reader.ReadToEnd();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 保存html
        /// </summary>
        /// <param name="path"></param>
        /// <param name="html"></param>
        /// <returns></returns>
        private bool
            SaveHtml(string path, string html)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Passing false for append truncates any existing file, so the page is rewritten
                // from scratch.
                using (StreamWriter writer = new StreamWriter(path, false))
                {
                    writer.Write(html);
                    return true;
                }
            }
            // Only a null or empty path returns false; exceptions from writing are not caught
            // here.
            return false;
        }

        #region 私有变量
        private readonly TemplateFilePathManager _templateFilePathManager;
        private readonly CLEvent _currentEvent;//当前活动上下文
        private bool _isEditMode=false;
        #endregion
    }
}

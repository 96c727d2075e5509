/*
 * Writes a screen template to a local directory and reads it back. Releasing saves the whole
 * template as JSON in template.xml. It then builds each screen's HTML through HtmlElementFactory
 * and writes it to a file named after the screen's template type, filling <!--Name--> markers with
 * current event values outside edit mode. Other methods fill system fields and image URLs in HTML
 * that is already built. System default templates are first shifted in place so their footer fits
 * the current screen's aspect ratio.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Drawing;
using System.Reflection;

using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;

using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;

using Newtonsoft.Json;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates.HtmlElements;



namespace SignIn.SelfService.Core.Templates
{
    public static class TemplateLocalFilesHelper
    {

        #region Releaae HTML

        /// <summary>
        /// Release template files to the basePath directory
        /// </summary>
        /// <param name="templateInfo"></param>
        /// <param name="basePath">files will save to this directory</param>
        public static void ReleaseTemplateFiles(ScreenViewTemplateInfo templateInfo, string basePath, bool isEdit = false)
        {
            if (templateInfo == null)
            {
                throw new ArgumentNullException(nameof(templateInfo));
            }

            if (string.IsNullOrEmpty(basePath)) throw new ArgumentNullException(nameof(basePath));

            //save configurations to xml file
            SaveConfigToXml(templateInfo, basePath);

            // The config was saved before this loop, so template.xml keeps the original default
            // positions while the HTML gets the screen-adjusted ones.
            if (templateInfo.TemplateDetailList != null && templateInfo.TemplateDetailList.Any())
            {
                foreach (var templateDetail in templateInfo.TemplateDetailList)
                {
                    // Default templates are adjusted in place before rendering, so the change also
                    // remains on the passed-in objects.
                    if (templateInfo.IsDefault)
                    {
                        EnsureSystemDefaultTemplateAdapteWorkingScreen(templateDetail);
                    }
                    ReleaseScreenHtml(templateDetail, basePath, isEdit);
                }
            }
        }

        public static void ReleaseScreenHtml(ScreenView screen, string basePath, bool isEdit = false)
        {
            if (string.IsNullOrEmpty(basePath)) throw new ArgumentNullException(nameof(basePath));
            if (screen == null) throw new ArgumentNullException(nameof(screen));

            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }
            // ToLower turns the suffix into ".html", e.g. a VoteResultInfoPage screen becomes
            // VoteResultInfoPage.html; an existing file is overwritten.
            var pagePath = Path.Combine(basePath, $"{screen.Template}{".HTML".ToLower()}");
            var html = BuildScreenHtml(screen, isEdit);
            using (var writer = new StreamWriter(pagePath))
            {
                writer.Write(html);
            }

            // Only the vote result page gets a QR image, and only while an event is loaded. The
            // event id is resolved against RegisterBaseUrl as a relative URI, so it replaces the
            // base's last path segment unless the base ends with a slash.
            if (screen.Template == TemplateType.VoteResultInfoPage && App.RunFrameworkManager.CurrentEvent != null)
            {
                var expUrl = new Uri(DefaultConstants.RegisterBaseUrl);
                var destUrl = new Uri(expUrl, App.RunFrameworkManager.CurrentEvent.EventId.ToString());
                //创建二维码
                using (Bitmap bitmap = BarcodeHelper.CreateQRCode(destUrl.AbsoluteUri, 500))
                {
                    var jpgPath = Path.Combine(basePath, "regUrlQr.jpg");
                    bitmap.Save(jpgPath);
                }
            }
        }

        public static string BuildScreenHtml(ScreenView screen, bool isEdit)
        {
            if (screen == null) throw new ArgumentNullException(nameof(screen));

            //get html element
            var htmlBodyEle = HtmlElementFactory.GetHtmlViewElement(screen, isEdit);
            if (htmlBodyEle == null)
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持【{0}】类型的页面模板！"), screen.Template));
            }
            //generate html rawtext
            var html = htmlBodyEle.GetHtml();

            // Event values are filled only for live pages; editor pages keep the markers.
            if (!isEdit)
            {
                html = ReplaceEventFields(html, App.RunFrameworkManager.CurrentEvent);
            }

            return html;
        }

        public static string ReplaceEventTitle(string html, CLEvent e)
        {
            // Leaves the HTML unchanged when it is empty or no event is given.
            if (!string.IsNullOrEmpty(html) && e != null)
            {
                html = html.Replace("<!--Title-->", e.Title);
            }

            return html;
        }
        public static string ReplaceEventFields(string html, CLEvent e)
        {
            if (!string.IsNullOrEmpty(html) && e != null)
            {
                var eventFields = SignIn.SelfService.Core.Constants.TemplateElements.EventSpecFields;
                if (eventFields != null)
                {
                    foreach (var f in eventFields)
                    {
                        var fieldHtml = $"<!--{f.FieldName}-->";
                        var t = e.GetType();
                        // Each spec field is looked up by name as a public property on the event's
                        // runtime type; a missing property or a null value leaves the marker in
                        // place.
                        var p = t.GetProperty(f.FieldName);
                        if (p != null)
                        {
                            var value = p.GetValue(e, null);
                            if (value != null)
                            {
                                html = html.Replace(fieldHtml, value.ToString());
                            }
                        }
                        // DateString is additionally filled from e.DateString(), which takes
                        // effect whenever the property lookup above left the marker unreplaced.
                        if(f.FieldName == "DateString")
                        {
                            html = html.Replace(fieldHtml, e.DateString());
                        }
                    }
                }
            }

            return html;
        }

        public static string ReplaceSystemFieldValue(string html, ScreenView view, CLEvent e, CLEventUserJoin join)
        {
            if (!string.IsNullOrEmpty(html) && view != null && e != null && join != null && view.ItemList != null)
            {
                // Only FieldSystem parts with a field name are filled; other markers are
                // untouched.
                if (view.ItemList.Any(t => t.ItemType == "FieldSystem" && !string.IsNullOrEmpty(t.FieldName)))
                {

                    var partList = (view.ItemList.Where(t => t.ItemType == "FieldSystem" && !string.IsNullOrEmpty(t.FieldName))).ToList();
                    foreach (var item in partList)
                    {
                        var field = e.Fields.FirstOrDefault(t => t.FieldName == item.FieldName);
                        object joinValue = null;
                        // Names defined in the event's field list use the display value for that
                        // field; other names are read directly from the join record as strings.
                        if (field != null)
                        {
                            joinValue = join.GetSignInDisplayRealValue(field);
                            
                        }
                        else
                        {
                            joinValue = join.GetEventJoinFieldValue<string>(item.FieldName);
                        }
                        // A null value becomes an empty string through interpolation, and the
                        // result is HTML-encoded before it replaces every matching marker.
                        html = html.Replace($"<!--{item.FieldName}-->", WebUtility.HtmlEncode($"{joinValue}"));
                    }
                }
            }

            return html;
        }

        public static string ReplaceImageFieldValue(string html, string defaultImageUrl, string targetImageUrl)
        {
            if (!string.IsNullOrEmpty(html) && !string.IsNullOrEmpty(defaultImageUrl) && !string.IsNullOrEmpty(targetImageUrl))
            {
                // Plain text replacement of every occurrence of the default URL, so it also
                // matches inside other attributes or text.
                html = html.Replace(defaultImageUrl, targetImageUrl);
            }

            return html;
        }
        #endregion

        #region Save and Load config file
        /// <summary>
        /// Save template definitions to xml file path
        /// </summary>
        /// <param name="template"></param>
        /// <param name="basePath"></param>
        public static void SaveConfigToXml(ScreenViewTemplateInfo template, string basePath)
        {
            if (string.IsNullOrEmpty(basePath))
            {
                throw new ArgumentException(SR.GetResource("无效的目录！"));
            }
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }

            // Despite the .xml name the file holds JSON, and it is overwritten each time;
            // LoadConfigFromXml reads the same file back.
            var json = JsonConvert.SerializeObject(template);
            using (var writer = new StreamWriter(Path.Combine(basePath, "template.xml"), false))
            {
                writer.Write(json);
            }
        }

        /// <summary>
        /// read template specification for basePath directory
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public static ScreenViewTemplateInfo LoadConfigFromXml(string basePath)
        {
            if (string.IsNullOrEmpty(basePath)) throw new ArgumentNullException(nameof(basePath));

            var configPath = Path.Combine(basePath, "template.xml");
            ScreenViewTemplateInfo config;
            // A missing file returns null rather than throwing, so callers must handle an unsaved
            // template.
            if (File.Exists(configPath))
            {
                using (var reader = new StreamReader(configPath))
                {
                    config = JsonConvert.DeserializeObject<ScreenViewTemplateInfo>(reader.ReadToEnd());
                }
            }
            else
            {
                return null;
            }
            return config;
        }
        #endregion

        #region ensure default page template adapter for client running screen
        //系统自带页面的设置是按照固定尺寸开发的，客户端的运行屏大小可能不一致，会导致显示错误。
        //所以在展示之前，需要根据客户端当前显示器的大小自动调整

        public static void EnsureSystemDefaultTemplateAdapteWorkingScreen(ScreenView defaultScreenTemplate)
        {
            if (defaultScreenTemplate == null)
            {
                throw new ArgumentNullException("screen");
            }

            // Nothing is adjusted without items or with a zero design size, which also avoids
            // dividing by zero below.
            if (defaultScreenTemplate.ItemList != null && defaultScreenTemplate.ItemList.Count > 0 && defaultScreenTemplate.Width > 0 && defaultScreenTemplate.Height > 0)
            {
                double screenWidth = App.WorkingScreen.Bounds.Width;
                double screenHeight = App.WorkingScreen.Bounds.Height;
                double workingRate = screenHeight / screenWidth;
                double templateRate = (double)defaultScreenTemplate.Height / defaultScreenTemplate.Width;
                // The comparison is exact, so any difference in height-to-width ratio triggers the
                // footer fix. Example: a 1920x1080 template on a 1280x1024 screen gives ratios
                // 0.5625 and 0.8.
                if (workingRate != templateRate)  //图片大小高宽比不等时修正footer样式
                {
                    var footer = defaultScreenTemplate.ItemList.FirstOrDefault(t => t.ItemName == "footer");
                    if (footer != null)
                    {
                        double footBottom = footer.LocationY + footer.Height;
                        //调整APP运行界面底部
                        var boxPartList = defaultScreenTemplate.ItemList.Where(t => t.LocationY > footer.LocationY && (t.LocationY + t.Height) <= footBottom);
                        //整体缩放纵坐标比例
                        double zoomRate = screenWidth / defaultScreenTemplate.Width;
                        //调整footer的LocationY值（相对可缩放区域偏移量）
                        double footTopZoom = (screenHeight - footer.Height * zoomRate) / zoomRate;
                        //缩放区域纵坐标调整量
                        double offsetZoom = footer.LocationY - footTopZoom;
                        // Continuing the example with a footer at Y 980 and 100 high: zoomRate is
                        // 1280/1920, footTopZoom is 1024/0.6667 - 100 = 1436, and offsetZoom is
                        // 980 - 1436 = -456. Parts lying fully within the footer band below its
                        // top therefore move down by 456 to stay with it.
                        foreach (var item in boxPartList)
                        {
                            CorrectZoomedOffetY(item, offsetZoom);
                        }
                        // The footer is moved only after the loop, because the filter is evaluated
                        // lazily and compares against footer.LocationY. Its width becomes
                        // screenWidth / zoomRate, e.g. 1920, the design width again.
                        footer.LocationY = footTopZoom;
                        footer.Width = screenWidth / zoomRate;
                    }
                }
            }
        }

        private static void CorrectZoomedOffetY(ScreenViewPart item, double offsetY)
        {
            // A negative offset increases LocationY, moving the part down the page.
            item.LocationY -= offsetY;
        }

        #endregion
    }
}

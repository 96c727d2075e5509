/*
 * Manages one event's screen template end to end, using a TemplateFilePathManager built from the
 * event id for every folder and archive path. Applying a template fetches its info through
 * TemplateRemoteMangager, can clear the local image archive, downloads and unzips it if absent,
 * writes the runtime files, then raises TemplateChanged. Saving an edited template adds any
 * missing result modal, removes images no screen refers to, zips and uploads the rest, saves the
 * template and then applies it again. It also builds the sign-in result HTML from the current
 * template and can clear an event's local template files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.Templates;
using SignIn.SelfService.Core.Templates.DefaultTemplates;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.SelfService.Core.Templates.HtmlElements;
using SignIn.Framework.OAuth;

namespace SignIn.SelfService.Core.Business
{
    /// <summary>
    /// 模板管理器。
    /// </summary>
    public class TemplateManager 
    {
        /// <summary>
        /// Never null after construction; its EventId keys every per-event path and the archive
        /// name.
        /// </summary>
        private readonly CLEvent _currentEvent;
        private readonly TemplateFilePathManager _filePathManager;
        private readonly TemplateRemoteMangager _templateRemoteMangager;
        /// <summary>
        /// Stays null until RegistEidtScreenManager is called, so the TemplateEidtScreenManager
        /// getter returns null before that.
        /// </summary>
        private TemplateEidtScreenManager _templateEidtScreenManager;

        /// <summary>
        /// 路径管理器。
        /// </summary>
        public TemplateFilePathManager FilePathManager { get { return _filePathManager; } }
        public TemplateEidtScreenManager TemplateEidtScreenManager
        {
            get { return _templateEidtScreenManager; }
        }
        public TemplateRemoteMangager TemplateRemoteMangager { get { return _templateRemoteMangager; } }

        /// <summary>
        /// A null event throws here; an event whose EventId is zero or negative also throws, from
        /// the TemplateFilePathManager constructor.
        /// </summary>
        public TemplateManager(CLEvent e)
        {
            if (e== null)
            {
                throw new ArgumentNullException("e");
            }
            _currentEvent = e;
            _templateRemoteMangager =new TemplateRemoteMangager(_currentEvent);
            _filePathManager = new TemplateFilePathManager(e.EventId);
        }

        //切换模板
        public void RunApplyTemplate(long templateId, bool isEdit,string code = "", bool isRefresh = false, bool isDeleteSource = true)
        {
            // A code is needed only outside edit mode, because only that path looks the template
            // up by code; edit mode loads by templateId.
            if (!isEdit && string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            ScreenViewTemplateInfo templateInfo = null;
            // Edit mode fetches the template by id and hands it to ChangeValidCurrentTemplateInfo;
            // otherwise it is resolved by code against the event's template folder.
            if (isEdit)
            {
                templateInfo = _templateRemoteMangager.GetEventTemplate(templateId, isRefresh);
                App.RunFrameworkManager.ChangeValidCurrentTemplateInfo(templateInfo);
            }
            else
            {
               templateInfo = GetCurrentEventTemplate(code, isRefresh);
            }

            // Both lookups go through GetRuntimeTemplateDirPath, which creates SssConfigs\<eid> if
            // missing, so the archive's parent folder exists.
            var basePath = _filePathManager.GetEditTemplateImageDirPath();
            var zipFileName = _filePathManager.GetTemplateSourceUrl();
            // SaveAndRunCurrentTemplate passes false here, keeping the archive and images it just
            // built. DownUnZipSource then finds the archive and skips the download.
            if (isDeleteSource)
            {
                DeleteSource(zipFileName, basePath);
            }
            

            // Must follow the delete: DownUnZipSource returns early while the archive exists, so
            // deleting first is what forces a fresh download.
            DownUnZipSource(templateInfo, _currentEvent.EventId, zipFileName, basePath);

            ReleaseTemplateFiles(templateInfo, isEdit);
        }

        /// <summary>
        /// Does nothing when the template has no source path or the archive is already on disk.
        /// Unzips only if the download left a file.
        /// </summary>
        private void DownUnZipSource(ScreenViewTemplateInfo templateInfo,long eid, string zipFileName, string basePath)
        {
            if (string.IsNullOrEmpty(templateInfo.TemplateConfigsUrlPath) || File.Exists(zipFileName))
            {
                return;
            }
            // Plain concatenation; no separator is added between the server URI and the template
            // path.
            var uri = Application.FileApiServerUri + templateInfo.TemplateConfigsUrlPath;
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }
            // The name returned by DownloadFile replaces the planned one, and unzipping depends
            // only on whether that file exists.
            zipFileName = HttpHelper.DownloadFile(uri, zipFileName);
            if (File.Exists(zipFileName))
            {
                // Extracts into the TemplateImages folder, the same folder ZipSource archives.
                CompressionHelper.UnZipFile(zipFileName, basePath, "");
            } 
        }

        /// <summary>
        /// 删除已经下载的源码包与模板图形。
        /// </summary>
        private void DeleteSource(string zipFileName,string basePath)
        {
            // Only files directly in the folder are deleted.
            if (File.Exists(zipFileName))
            {
                File.Delete(zipFileName);
            }
            if (Directory.Exists(basePath))
            {
                var fileNames = Directory.GetFiles(basePath);
                if (fileNames.Length > 0)
                {
                    foreach (var f in fileNames)
                    {
                        File.Delete(f);
                    }
                }
                // The listing is read again after deleting, and the folder itself is removed only
                // when no files remain.
                fileNames = Directory.GetFiles(basePath);
                if (fileNames.Length == 0)
                {
                   Directory.Delete(basePath);
                }
            }
        }

        /// <summary>
        /// Any earlier archive is deleted first so the upload always carries the current images.
        /// </summary>
        private string ZipSource()
        {
            var basePath = _filePathManager.GetEditTemplateImageDirPath();
            var zipFileName = _filePathManager.GetTemplateSourceUrl();
            if (File.Exists(zipFileName))
            {
                File.Delete(zipFileName);
            }
            CompressionHelper.ZipFile(basePath, zipFileName, 9, "");
            return zipFileName;
        }

        /// <summary>
        /// TemplateChanged is raised only after the files are written, so handlers see the new
        /// template.
        /// </summary>
        private void ReleaseTemplateFiles(ScreenViewTemplateInfo templateInfo,bool isEdit)
        {
            if (templateInfo == null)
            {
                throw new ArgumentNullException("templateInfo");
            }

            // Creates the event folder when missing, so the helper can write into it.
            var basePath = _filePathManager.GetRuntimeTemplateDirPath();
            TemplateLocalFilesHelper.ReleaseTemplateFiles(templateInfo, basePath, isEdit);
            OnTemplateChanged(new System.EventArgs());
        }


        /// <summary>
        /// Raised after each apply, whether in edit mode or by code.
        /// </summary>
        public event EventHandler TemplateChanged;

        protected virtual void OnTemplateChanged(System.EventArgs args)
        {
            // Handlers run synchronously, before ReleaseTemplateFiles and RunApplyTemplate return.
            if (TemplateChanged != null)
            {
                TemplateChanged(this, args);
            }
        }

        /// <summary>
        /// 获取当前活动事件中用户传入的code使用的模板信息
        /// </summary>
        public ScreenViewTemplateInfo GetCurrentEventTemplate(string code, bool isRefresh = false)
        {
            return _templateRemoteMangager.GetCurrentEventTemplate(code, _filePathManager.GetTemplateBasePath(), isRefresh);
        }

        /// <summary>
        /// 获取默认简单模板。
        /// </summary>
        public ScreenViewTemplateInfo GetDefaultTemplateInfo()
        {
            return DefaultTemplate.CreateNewDefault(_currentEvent.EventId);
        }

        /// <summary>
        /// 获取签到结果展示HTML。
        /// </summary>
        public string GetSignInResultHtmlView(CLEventUserJoin join, MachineUseModeType workType)
        {
            // Returns an empty string when join is null, when the mode is neither Scan nor Idcard
            // (KioskMode, for example), or when the current template has no matching screen.
            if (join != null)
            {
                ScreenView templatePart = null;
                if (workType == MachineUseModeType.Scan)
                {
                    // Scan uses the SignInSuccses screen and Idcard the PrintCardConfirm screen;
                    // if several match, only the first is used.
                    templatePart =
                    App.RunFrameworkManager.CurrentTemplateInfo.TemplateDetailList.FirstOrDefault(
                        t => t.Template == TemplateType.SignInSuccses);
                }
                else if (workType == MachineUseModeType.Idcard)
                {
                    templatePart =
                    App.RunFrameworkManager.CurrentTemplateInfo.TemplateDetailList.FirstOrDefault(
                        t => t.Template == TemplateType.PrintCardConfirm);
                }
                
                if (templatePart != null)
                {
                    var jointSuccessHtml = new StringBuilder();
                    if (templatePart.ItemList != null && templatePart.ItemList.Any())
                    {
                        foreach (var part in templatePart.ItemList)
                        {
                            // Items for which the factory returns null add nothing to the HTML.
                            var partElemet = HtmlElementFactory.GetHtmlItemElement(part);
                            if (partElemet != null)
                            {
                                jointSuccessHtml.Append(partElemet.GetHtml());
                            }
                        }
                    }

                    // System fields are filled first. Image fields then get the default user photo
                    // and the join's avatar path, made relative by GetAvatarRelativeUrl; an empty
                    // avatar value passes through unchanged.
                    var systemModel = TemplateLocalFilesHelper.ReplaceSystemFieldValue(jointSuccessHtml.ToString(), templatePart, _currentEvent,join);
                    var defaultUserImageUrl = TemplateFilePathManager.GetDefaultUserJoinImageUrl();
                    var reltiveUrl = _filePathManager.GetAvatarRelativeUrl(join.EventUserJoinImage);

                    return TemplateLocalFilesHelper.ReplaceImageFieldValue(systemModel, defaultUserImageUrl,
                        reltiveUrl);
                }
            }
            return "";
        }

        private void DeleteTemplateConfigXml()
        {
            // Same SssConfigs\<eid> folder that GetCurrentEventTemplate receives as its base path.
            var checkFile = Path.Combine(_filePathManager.GetTemplateBasePath(), "template.xml");
            if (File.Exists(checkFile))
            {
                File.Delete(checkFile);
            }
        }

        /// <summary>
        /// Removes the template config, the archive and the image folder for this event.
        /// </summary>
        public void Clear()
        {
            // Clears the config, the archive and the TemplateImages files; Directory.Delete is
            // never called on the event folder.
            DeleteTemplateConfigXml();
            var basePath = _filePathManager.GetEditTemplateImageDirPath();
            var zipFileName = _filePathManager.GetTemplateSourceUrl();
            DeleteSource(zipFileName, basePath);
        }

        /// <summary>
        /// 注册当前编辑屏的编辑分管理器。
        /// </summary>
        public void RegistEidtScreenManager(ScreenView registView)
        {
            if (registView == null)
            {
                throw new InvalidOperationException(SR.GetResource("当前模板屏无效"));
            }

            // Each call replaces the previous edit screen manager with one bound to the given
            // screen.
            _templateEidtScreenManager = new TemplateEidtScreenManager(_currentEvent,registView, _filePathManager);
        }

        /// <summary>
        /// 获取模板图形文件名称
        /// </summary>
        private string GetTemplateFileName(string filePath)
        {
           // Returns the lowercased file name only for paths containing templateimages, in any
           // case. For example, "C:\App\SssConfigs\5\TemplateImages\Bg.PNG" gives "bg.png" and
           // "C:\App\x.png" gives "".
           var result = string.Empty;
            if (!string.IsNullOrEmpty(filePath))
            {
                filePath = filePath.ToLower();
                if (filePath.IndexOf("TemplateImages".ToLower()) > -1)
                {
                    filePath = filePath.Replace("\\", "/");
                    result = filePath.Substring(filePath.LastIndexOf("/") + 1);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取当前使用的模板图形集合。
        /// </summary>
        private List<string> GetUseFiles(ScreenViewTemplateInfo template)
        {
            // May hold duplicates; callers only test membership. Each screen's ItemList is
            // iterated without a null check.
            var files=new List<string>();
            foreach (var templateScreen in template.TemplateDetailList)
            {
                var imgPath = GetTemplateFileName(templateScreen.BackgroundImage);
                if (!string.IsNullOrEmpty(imgPath))
                {
                    files.Add(imgPath);
                }

                foreach (var part in templateScreen.ItemList)
                {
                   var imgPath2= GetTemplateFileName(part.ImagePath);
                    if (!string.IsNullOrEmpty(imgPath2))
                    {
                        files.Add(imgPath2);
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// 删除无用图形。
        /// </summary>
        private void DeleteNoUseFiles(ScreenViewTemplateInfo template)
        {
            var useFiles = GetUseFiles(template);
            var editPath = _filePathManager.GetEditTemplateImageDirPath();
            if (Directory.Exists(editPath))
            {
                var allFiles = Directory.GetFiles(editPath);
                foreach (var f in allFiles)
                {
                    // Every file in the folder lies under TemplateImages, so each one gets a
                    // lowercased name. That name is compared with the lowercased names taken from
                    // the template, which makes the match case-insensitive.
                    var imgPath2 = GetTemplateFileName(f);
                    if (!useFiles.Contains(imgPath2))
                    {
                        File.Delete(f);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the result modal to operation screens only when none is present, so repeated saves
        /// never add a second one. ItemList must not be null.
        /// </summary>
        private void InitEditTemplate(ScreenViewTemplateInfo templateInfo)
        {
            foreach (var detail in templateInfo.TemplateDetailList)
            {
                ScreenViewPart part = null;
                if (detail.Template == TemplateType.SignInOperation)
                {
                    // ItemType is matched case-sensitively against the exact literal.
                    if (!detail.ItemList.Any(t=>t.ItemType=="ModalSignInSuccess"))
                    {
                        part = ModalSignInSuccess.CreateNew();
                    }
                }
                else if (detail.Template == TemplateType.PrintCardOperation)
                {
                    if (!detail.ItemList.Any(t => t.ItemType == "ModalPrintConfirm"))
                    {
                        part = ModalPrintConfirm.CreateNew();
                    }
                }

                if (part != null)
                {
                    detail.ItemList.Add(part);
                }
            }
        }

        /// <summary>
        /// 保存当前编辑的模板并立即运行。
        /// </summary>
        public void SaveAndRunCurrentTemplate(ScreenViewTemplateInfo currentEditTemplate,
            TemplateSaveType templateSaveType, bool isEidt)
        {
            if (currentEditTemplate == null)
            {
                throw new ArgumentNullException("currentEditTemplate");
            }
            // A default template is saved as a new one: IsDefault is cleared and EventTemplateId
            // set to 0, the same id that SaveAs sets.
            if (currentEditTemplate.IsDefault)
            {
                currentEditTemplate.IsDefault = false;
                currentEditTemplate.EventTemplateId = 0;
            }
            else if (templateSaveType == TemplateSaveType.SaveAs)
            {
                currentEditTemplate.EventTemplateId = 0;
            }

            // Modals are added before pruning and zipping, so the saved template and the uploaded
            // archive describe the same screens.
            InitEditTemplate(currentEditTemplate);

            DeleteNoUseFiles(currentEditTemplate);

            // Zips the pruned TemplateImages folder, so images removed above never reach the
            // upload.
            var zipFile = ZipSource();

            //上传
          currentEditTemplate.TemplateConfigsUrlPath=  _templateRemoteMangager.UploadSource(zipFile);
            //保存
          var tempEditId=  _templateRemoteMangager.SaveEventTemplate(currentEditTemplate);

          // Refresh is true and isDeleteSource false, so the archive just uploaded is kept locally
          // and no download follows. The code comes from the current authorization info.
          RunApplyTemplate(tempEditId, isEidt, App.AuthStateMananger.AuthorizationInfo.Code, true, false);
        }
    }
}

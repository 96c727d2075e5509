/*
 * Gets screen templates for one event from the remote model and keeps copies in
 * RunFrameworkManager and in a local file under a caller-given base path. The current template is
 * taken from memory first, then from the local file, and only then from the server, which is also
 * asked when refresh is set. When the server has no usable template, a built-in default is created
 * for the event id passed to the constructor. Template lists are cached the same way and paged
 * four at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Page;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Entites.Respones;
using SignIn.SelfService.Core.Remote;
using SignIn.SelfService.Core.Templates;
using SignIn.SelfService.Core.Templates.DefaultTemplates;

namespace SignIn.SelfService.Core.Business
{
    public class TemplateRemoteMangager
    {
        private readonly EventTemplateRemoteModel _eventTemplateRemoteModel;
        private readonly CLEvent _currentEvent;

        public TemplateRemoteMangager(CLEvent currentEvent)
        {
            _currentEvent = currentEvent;
            _eventTemplateRemoteModel = new EventTemplateRemoteModel();
        }

        /// <summary>
        /// 获取模式列表 缓存到本地
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<ResEventTemplateDto> GetEventTemplateList(string code)
        {
            // The cache is overwritten with the server result, null included.
            var result = _eventTemplateRemoteModel.GetEventTemplateList(code);
            App.RunFrameworkManager.ChangeCacheEventTemplateDtoList(result);
            return result;
        }

        /// <summary>
        /// 直接读取远程数据
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ScreenViewTemplateInfo GetCurrentRemoteEventTemplate(string code)
        {
            // Reads only the server: failures are logged and give null, and no cache or file is
            // touched.
            try
            {
                var resTemplate = _eventTemplateRemoteModel.GetEventTemplate(code);
                if (resTemplate != null && resTemplate.Template != null)
                {
                    return resTemplate.Template;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return null;
        }

        public ScreenViewTemplateInfo GetCurrentEventTemplate(string code, string basePath, bool refresh = false)
        {
            //优先读取本地缓存
            if (App.RunFrameworkManager.CurrentTemplateInfo == null)
            {
                App.RunFrameworkManager
                    .ChangeCurrentTemplateInfo(
                        TemplateLocalFilesHelper.LoadConfigFromXml(basePath));
            }

            // After the file load above, this runs when neither memory nor file gave a template,
            // or when refresh is set.
            if (App.RunFrameworkManager.CurrentTemplateInfo == null || refresh)
            {
                //重新加载
                ScreenViewTemplateInfo template = null;
                try
                {
                    var resTemplate = _eventTemplateRemoteModel.GetEventTemplate(code);
                    if (resTemplate != null)
                    {
                        template = resTemplate.Template;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    // On a failed server call an existing template is returned as is and the file
                    // is not rewritten; with nothing cached, a default is built and saved instead.
                    if (App.RunFrameworkManager.CurrentTemplateInfo != null)
                    {
                        return App.RunFrameworkManager.CurrentTemplateInfo;
                    }
                }
                // A server template marked IsDefault is not used; a fresh default is created for
                // the event in its place.
                if (template != null && !template.IsDefault)
                {
                    App.RunFrameworkManager.ChangeCurrentTemplateInfo(template);
                }
                else
                {
                    App.RunFrameworkManager.ChangeCurrentTemplateInfo(DefaultTemplate.CreateNewDefault(_currentEvent.EventId));
                }
                // Every reload ends with a file write, so the next start can find this template
                // without the server.
                TemplateLocalFilesHelper.SaveConfigToXml(App.RunFrameworkManager.CurrentTemplateInfo, basePath);
            }
            return App.RunFrameworkManager.CurrentTemplateInfo;
        }

        public PageData<ResEventTemplateDto> GetEventTemplatePage(string code, int pageIndex, bool refresh = false)
        {
            // Page numbers below 1 become 1.
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            int pageSize = 4;

            List<ResEventTemplateDto> allData = App.RunFrameworkManager.CacheEventTemplateDtoList;
            if (refresh || allData == null)
            {
                allData = GetEventTemplateList(code);
            }

            if (allData == null)
            {
                allData = new List<ResEventTemplateDto>();
            }
            PagedList<ResEventTemplateDto> pagedList = allData.ToPagedList(pageIndex, pageSize);
            // A page past the end is moved to the last page: 9 templates make 3 pages, so asking
            // for page 7 returns page 3 with one template.
            if (pageIndex > pagedList.TotalPageCount)
            {
                pageIndex = pagedList.TotalPageCount;
                pagedList = allData.ToPagedList(pageIndex, pageSize);
            }
            return pagedList.ToPageData();
        }

        //获取事件模板列表(主机)(每次都获取最新的)
        private List<ScreenViewTemplateInfo> GetRemoteEventTemplateAllList()
        {
            var result = _eventTemplateRemoteModel.GetEventTemplateAllList(_currentEvent.EventId);
            if (result == null)
            {
                result = new List<ScreenViewTemplateInfo>();
            }
            // A default is added whenever no template is marked IsDefault, which includes an empty
            // or null result, so the list always has at least one entry.
            if (!result.Any() || (!result.Any(t => t.IsDefault)))
            {
                result.Add(DefaultTemplate.CreateNewDefault(_currentEvent.EventId));
            }
            return result;
        }

        //获取模板列表(主机),优先读取缓存
        public List<ScreenViewTemplateInfo> GetEventTemplateAllList(bool refresh = false)
        {
            // Either an empty cache or refresh triggers a server reload of the list.
            if (App.RunFrameworkManager.CacheAllEventTemplateList == null | refresh)
            {
                App.RunFrameworkManager.ChangeCacheAllEventTemplateList(GetRemoteEventTemplateAllList());
            }
            return App.RunFrameworkManager.CacheAllEventTemplateList;
        }

        public long SaveEventTemplate(ScreenViewTemplateInfo templateInfo)
        {
            return _eventTemplateRemoteModel.SaveEventTemplate(templateInfo);
        }

        /// <summary>
        /// Looks the id up in the cached list, loading it if needed, and throws
        /// InvalidOperationException when the list is empty or the id is missing.
        /// </summary>
        public ScreenViewTemplateInfo GetEventTemplate(long templateId, bool refresh = false)
        {
            List<ScreenViewTemplateInfo> templateInfos = GetEventTemplateAllList(refresh);
            if (templateInfos == null || templateInfos.Count == 0)
            {
                throw new InvalidOperationException(SR.GetResource("不存在模板列表信息"));
            }
            ScreenViewTemplateInfo eventTemplateInfo = templateInfos.FirstOrDefault(t => t.EventTemplateId == templateId);
            if (eventTemplateInfo == null)
            {
                throw new InvalidOperationException(SR.GetResource("不存在该模板"));
            }
            // A default entry is replaced by a newly created default, so callers get a new object
            // instead of the cached one.
            if (eventTemplateInfo.IsDefault)
            {
                eventTemplateInfo = DefaultTemplate.CreateNewDefault(_currentEvent.EventId);
            }
            return eventTemplateInfo;
        }

        public string UploadSource(string sourcePath)
        {
            // A new upload model is created per call; the returned string is whatever
            // UploadLocalFile gives for the file.
            var uploadRemoteModel = new UploadRemoteModel();
            return uploadRemoteModel.UploadLocalFile(sourcePath);
        }
    }
}

/*
 * Holds the current event and a TemplateReleaseManager, and publishes templates through that
 * manager in either view or edit mode.
 */
using SignIn.Entity;
using SignIn.ExternalScreen.Entites;
using System;

namespace SignIn.ExternalScreen.Business
{
    /// <summary>
    /// 屏幕模块对象
    /// </summary>
    public class TemplateManager
    {
        public TemplateManager(CLEvent currentEvent)
        {
            if (currentEvent == null)
            {
                throw new ArgumentNullException("currentEvent");
            }
            _currentEvent = currentEvent;
            // Starts in view mode, which guarantees a release manager exists before RunTemplate is
            // called.
            RegisterManagerMode(false);
        }

        /// <summary>
        /// 发布并运行模板
        /// </summary>
        /// <param name="templateInfo"></param>
        public void RunTemplate(TemplateScreenInfo templateInfo)
        {
            //发布模板文件
            this.templateReleaseManager.ReleaseTemplate(templateInfo);
        }

        /// <summary>
        /// 设置模块运行模式
        /// </summary>
        /// <param name="isEidtMode"></param>
        public void RegisterManagerMode(bool isEidtMode)
        {
            _isEidtMode = isEidtMode;
            // The release manager fixes its mode when it is constructed, so switching mode
            // replaces the manager rather than updating a flag.
            templateReleaseManager = new TemplateReleaseManager(_currentEvent, _isEidtMode);
        }

        /// <summary>
        /// 是否编辑模式
        /// </summary>
        /// <returns></returns>
        public bool IsEidtMode()
        {
            return _isEidtMode;
        }

        #region 私有变量
        private readonly CLEvent _currentEvent;

        private TemplateReleaseManager templateReleaseManager;
        /// <summary>
        /// Mirrors the mode passed to the current release manager; IsEidtMode reports it.
        /// </summary>
        private bool _isEidtMode;
        #endregion
    }
}

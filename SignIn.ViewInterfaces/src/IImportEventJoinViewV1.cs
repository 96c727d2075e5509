using SignIn.Entity;
using SignIn.Entity.Import;
using System;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{

    /// <summary>
    /// 导入嘉宾
    /// </summary>
    public interface IImportEventJoinViewV1 : IAddOrUpdateView<ImportConfig>, IStepContainerView
    {
        /// <summary>
        /// 显示数据源读取错误信息
        /// </summary>
        /// <param name="errMessages"></param>
        void ShowSourceFileErrorMessage(List<string> errMessages);

        /// <summary>
        /// 显示备份Join数据失败的错误信息
        /// </summary>
        /// <param name="e"></param>
        void ShowBackupJoinsErrorMessage(Exception e);

        /// <summary>
        /// 显示重试提示
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        bool ShowRetryMessage(Exception e);
    }
}

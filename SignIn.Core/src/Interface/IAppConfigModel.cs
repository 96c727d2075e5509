/*
 * Model for AppConfig records that adds LoadAppConfigToRuntime, which takes an AppConfig.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;

namespace SignIn.Core.Interface
{
    public interface IAppConfigModel : IModelBase<AppConfig>
    {
        void LoadAppConfigToRuntime(AppConfig appConfig);
    }
}

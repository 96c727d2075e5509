using System.Collections.Generic;
using System;
using System.Linq;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Common;
using SignIn.Entity.JoinListView;

namespace SignIn.Core.Interface
{
    public interface IAppConfigModel : IModelBase<AppConfig>
    {
        void LoadAppConfigToRuntime(AppConfig appConfig);
    }
}

/*
 * View contract that hosts a set of user controls and exposes version and user-name text alongside
 * a current AppConfig entity.
 */
using System;
using SignIn.Entity;
using System.Windows.Forms;
using SignIn.Common;

namespace SignIn.Presenters.ViewInterfaces
{
    public interface IContainerView : ISingleEntityOperationView<AppConfig>, IViewBase
    {
        string Version { get; set; }

        string UserName { get; set; }

        void Show(UserControl uc);

        int Count { get; }

        void Remove(UserControl uc);

        void Clear();
    }
}

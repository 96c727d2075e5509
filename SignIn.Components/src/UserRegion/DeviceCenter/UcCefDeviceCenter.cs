/*
 * Fills the control with a Cef browser and links it to the device-list presenter through
 * CefDeviceCenterJsInterface, which is handed the presenter, the browser and this view. The
 * presenter must exist before the interface is built, which is why the two are created in that
 * order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.Entity;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 签到设备中心：Cef 页面（htmls\deviceCenter.html）通过 CefDeviceCenterJsInterface（JS 名 DeviceCenter）调用设备列表业务逻辑
    /// </summary>
    public class UcCefDeviceCenter : UcSupportPagingBase<SignInEventDevice>, ISignInEventDeviceListView
    {
        private readonly UcCefBrowser _cefBrowser = new UcCefBrowser { Dock = DockStyle.Fill };
        private readonly SignInEventDeviceListPresenter _presenter;
        private readonly CefDeviceCenterJsInterface _jsInterface;

        /// <summary>导出文件时选择保存位置</summary>
        public readonly SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "Excel文件|*.xls" };

        public UcCefDeviceCenter()
        {
            Controls.Add(_cefBrowser);
            _presenter = new SignInEventDeviceListPresenter(this);
            _jsInterface = new CefDeviceCenterJsInterface(_presenter, _cefBrowser, this);
        }

        /// <summary>页面最近一次读取的设备</summary>
        public IList<SignInEventDevice> Devices { get; set; }

        /// <summary>页面最近一次读取的签到点</summary>
        public IList<CLSpot> Spots { get; set; }

        protected override void Dispose(bool disposing)
        {
            // The save dialog is public but owned here, so it is disposed together with the
            // control rather than by its users.
            if (disposing) saveFileDialog.Dispose();
            base.Dispose(disposing);
        }
    }
}

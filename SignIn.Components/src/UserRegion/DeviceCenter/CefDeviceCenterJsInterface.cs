/*
 * Exposes desktop operations to the embedded device-center HTML page as the script object
 * "DeviceCenter". Query methods fetch data from the presenter and return it as JSON, sometimes
 * relabelling the entry for the machine the app runs on. Action methods open WinForms views,
 * dialogs or Excel exports through the host control. Several calls depend on earlier ones:
 * GetDevices and GetSpots fill the control's Devices and Spots, GetPagedOperationLogs fills the
 * log cache the scan views search, and GetCanReciveMessageDevices fills the recipient list
 * SendDeviceMessage uses when no recipients are given.
 */
using Newtonsoft.Json;
using SignIn.Cef;
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion.Main;
using SignIn.Components.V6.Spot;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventAuth;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SignIn.Common.Extensions;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// 这个对象专门提供给JS脚本调用，用于实现签到设备中心的界面功能
    /// </summary>
    [ComVisible(true)]
    public class CefDeviceCenterJsInterface
    {
        #region Constructors

        /// <summary>
        /// Keeps the presenter, browser and device-center control for the object's lifetime; the
        /// page is only loaded, and this object only registered, once the browser raises Load.
        /// </summary>
        public CefDeviceCenterJsInterface(SignInEventDeviceListPresenter presenter, UcCefBrowser cefBrowser, UcCefDeviceCenter ucDeviceCenter)
        {
            this._presenter = presenter;
            this._cefBrowser = cefBrowser;
            this._ucDeviceCenter = ucDeviceCenter;

            this._cefBrowser.Load += _cefBrowser_Load;
        }

        private void _cefBrowser_Load(object sender, EventArgs e)
        {
            this.InitUrl();
            // After this call the page's script can reach every public method here through the
            // name "DeviceCenter".
            this._cefBrowser.RegisterJsObject("DeviceCenter", this);
        }

        private void InitUrl()
        {
            // Resolved against the application base directory, so the page file must ship in its
            // htmls subfolder.
            string url = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "htmls\\deviceCenter.html");
            this._cefBrowser.LoadPage(url);
        }

        #endregion

        #region Fields

        private readonly SignInEventDeviceListPresenter _presenter;
        private readonly UcCefBrowser _cefBrowser;
        private readonly UcCefDeviceCenter _ucDeviceCenter;

        /// <summary>
        /// Rows from the most recent GetPagedOperationLogs call; the two scan-view methods look up
        /// a log by id only within this page.
        /// </summary>
        private IList<SignInDeviceOperationLog> _lastShowLogs;
        /// <summary>
        /// Result of the last GetCanReciveMessageDevices call; SendDeviceMessage uses it as the
        /// default recipient list.
        /// </summary>
        private PagerDto<SignInEventDevice> _canReciveMessageDevices;

        /// <summary>
        /// 返回签到设备中心的导航界面
        /// </summary>
        public void Goback()
        {
            // Refreshes the main form's control center, which takes the user back to the
            // device-center navigation view.
            this._ucDeviceCenter.SafeRunMethod(() => { FrmMain.Instance.RefreshControlCenter(); });
        }

        #endregion

        /// <summary>
        /// 获取数据库中的签到点列表
        /// </summary>
        /// <returns></returns>
        public string GetSpots()
        {
            var spots = this._presenter.GetSpots();
            // Cached on the control so the scan-log list can receive the spots later.
            this._ucDeviceCenter.Spots = spots;
            return JsonConvert.SerializeObject(spots);
        }


        /// <summary>
        /// Returns all event devices as JSON and caches them on the control, where
        /// GetPagedOperationLogs, the scan-log list and the received-messages view read them.
        /// </summary>
        public string GetDevices()
        {
            var devices = this._presenter.GetSignInEventDevices();
            this._ucDeviceCenter.Devices = devices;
            if (ApplicationFramework.CurrentDevice != null && devices != null && devices.Any())
            {
                var currentDevice =
                    devices.FirstOrDefault(t => t.EventDeviceCode == ApplicationFramework.CurrentDevice.DeviceCode);
                if (currentDevice != null)
                {
                    // For example, a current device named "Desk 1" is shown as "Desk 1" followed
                    // by the localized "(current device)" suffix; devices are matched by code, not
                    // by id.
                    currentDevice.EventDeviceName = ApplicationFramework.CurrentDevice.DeviceName+SR.GetResource("(当前设备)");
                }
            }
            return JsonConvert.SerializeObject(devices);
        }

        /// <summary>
        /// 首页右上角数字显示
        /// </summary>
        /// <returns></returns>
        public string GetTopInfo()
        {
            // The presenter's string is passed through unchanged, without JSON serialization.
            return this._presenter.GetDeviceCenterTopInfo();
        }

        /// <summary>
        /// 分页获取签到设备列表
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="deviceIds">设备Id，多个之间用英文逗号分隔(,)，包含括号</param>
        /// <param name="spotIds">签到点Id，多个之间用英文逗号分隔(,)，包含括号</param>
        /// <param name="status">在线状态，1=在线，0=离线，不设置为-1</param>
        /// <returns></returns>
        public string GetPagedDevices(int pageIndex,int pageSize,string deviceIds="",string spotIds="",string status="")
        {
            // The filter strings are passed straight to the presenter; this method does not parse
            // or check them.
            var pager = this._presenter.GetPagedDevices(pageIndex,pageSize,deviceIds,spotIds,status);

            // The same current-device relabelling as in GetDevices, applied only to the rows on
            // the requested page.
            if (ApplicationFramework.CurrentDevice != null && pager!=null && pager.Data!=null && pager.Data.Any())
            {
                var currentDevice =
                    pager.Data.FirstOrDefault(t => t.EventDeviceCode == ApplicationFramework.CurrentDevice.DeviceCode);
                if (currentDevice != null)
                {
                    currentDevice.EventDeviceName = ApplicationFramework.CurrentDevice.DeviceName + SR.GetResource("(当前设备)");
                }
            }

            return JsonConvert.SerializeObject(pager);
        }

        /// <summary>
        /// Opens the spot editor only when the parsed id matches an existing spot. A non-numeric id
        /// parses to 0 and looks up spot 0, and a missing spot does nothing.
        /// </summary>
        public void EditSpot(string spotId)
        {
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                long longSpotId;
                long.TryParse(spotId, out longSpotId);
                var existSpot = this._presenter.GetSpotById(longSpotId);
                if (existSpot != null)
                {
                    try
                    {
                        // A denied check throws; the message is shown as an error and the editor
                        // is not opened.
                        UserAuthorizeChecker.CheckUserAction("SetSignInPoint", SR.GetResource("设置签到点"));
                    }
                    catch (Exception ex)
                    {
                        this._ucDeviceCenter.ShowError(ex.Message, "错误");
                        return;
                    }
                    var control = new UcAddOrUpdateSpot(longSpotId);
                    FrmMain.Instance.Show(control);
                }
            });
        }

        /// <summary>
        /// Opens the device-info dialog over the control's parent form. Only an OK result copies
        /// the new name into the in-memory current device and refreshes the main form's display of
        /// it.
        /// </summary>
        public void EditCurrentDevice()
        {
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                var form = new FrmDeviceInfo();
                var result = FrmProgress.ShowAnyForm(this._ucDeviceCenter.ParentForm, form);
                if (result == DialogResult.OK)
                {
                    ApplicationFramework.CurrentDevice.DeviceName = form.DeviceName;
                    FrmMain.Instance.RefreshCurrentDevice();
                }

            });
        }

        /// <summary>
        /// An empty or non-numeric id leaves deviceId at 0, which is passed to the operation-log
        /// list as is.
        /// </summary>
        public void ViewDeviceOperationLogs(string id = "")
        {
            long deviceId = 0;
            if (!string.IsNullOrEmpty(id))
            {
                long.TryParse(id, out deviceId);
            }
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                var control=new UcDeviceOperationLogList(this._ucDeviceCenter,deviceId);
                FrmMain.Instance.Show(control);
            });
        }

        /// <summary>
        /// Returns a page of operation logs as JSON, aligning each row's device name with the
        /// cached device list before the log cache is replaced.
        /// </summary>
        public string GetPagedOperationLogs(int pageIndex, int pageSize, string deviceIds = "", string spotIds = "",string startTimeStr="",string endTimeStr="")
        {

            var pager = this._presenter.GetPagedOperationLogs(pageIndex, pageSize, deviceIds, spotIds, startTimeStr, endTimeStr);
            if (pager!=null && pager.Data!=null)
            {
                // Names are synced only when both the page and the cached device list are
                // non-empty. Without an earlier GetDevices call, rows keep the names stored in the
                // logs.
                if (pager.Data.Count>0 && this._ucDeviceCenter.Devices!=null && this._ucDeviceCenter.Devices.Any())
                {
                    foreach (var log in pager.Data)
                    {
                        // Matches by device id; the cached name may already carry the
                        // current-device suffix from GetDevices.
                        var existDevice = this._ucDeviceCenter.Devices.FirstOrDefault(t => t.EventDeviceId == log.EventDeviceId);
                        if (existDevice != null && existDevice.EventDeviceName!=log.EventDeviceName)
                        {
                            log.EventDeviceName = existDevice.EventDeviceName;
                        }
                        // Applied after the cache sync, so the current device's label wins even
                        // when no cached device matched.
                        if (ApplicationFramework.CurrentDevice != null && ApplicationFramework.CurrentDevice.DeviceCode == log.EventDeviceCode)
                        {
                            log.EventDeviceName = ApplicationFramework.CurrentDevice.DeviceName + SR.GetResource("(当前设备)");
                        }

                    }
                }
                // Replaced whenever Data is non-null, even with an empty page, so an empty result
                // clears what the scan views can find.
                this._lastShowLogs = pager.Data;
            }
            return JsonConvert.SerializeObject(pager);
        }

        /// <summary>
        /// The export runs only if the user confirms the save dialog; the filters are passed
        /// through unchanged, and the suggested file name comes from a localized resource.
        /// </summary>
        public void ExportDeviceToFile(string deviceIds = "", string spotIds = "", string status = "")
        {
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                this._ucDeviceCenter.saveFileDialog.FileName = SR.GetResource("签到设备.xls");
                if (this._ucDeviceCenter.saveFileDialog.ShowDialog() ==DialogResult.OK)
                {
                    this._presenter.ExportDeviceInfosToExcel(this._ucDeviceCenter.saveFileDialog.FileName, deviceIds, spotIds, status);
                }
            });
        }

        /// <summary>
        /// With a positive count, opens the scan-log list for the cached log whose id text equals
        /// logId, and does nothing if none matches. If that test fails and logId is empty, opens
        /// the unfiltered list. If it fails and logId is not empty, nothing happens.
        /// </summary>
        public void ViewScanLogsByOperationLogId(string logId="",string logCount="")
        {
            long longCount;
            // For example, logCount "3" passes, while "0", "" or "x" move on to the else-if
            // branch, as does an empty log cache.
            if (this._lastShowLogs != null && this._lastShowLogs.Any() && !string.IsNullOrEmpty(logCount) && long.TryParse(logCount, out longCount) && longCount > 0)
            {
                // Ids are compared as strings, so "007" does not match log 7.
                var currentLog = this._lastShowLogs.FirstOrDefault(t => t.LogId.ToString() == logId);
                if (currentLog != null)
                {
                    try
                    {
                        UserAuthorizeChecker.CheckUserAction("SignInLog", SR.GetResource("查看签到记录"));
                    }
                    catch (Exception ex)
                    {
                        this._ucDeviceCenter.ShowError(ex.Message, "错误");
                        return;
                    }
                    this._ucDeviceCenter.SafeRunMethod(() =>
                    {
                        var control=new UcDeviceScanLogList(this._ucDeviceCenter.Devices,this._ucDeviceCenter.Spots, currentLog);
                        FrmMain.Instance.Show(control);
                    });
                }
            }else if(string.IsNullOrEmpty(logId))
            {
                try
                {
                    UserAuthorizeChecker.CheckUserAction("SignInLog", SR.GetResource("查看签到记录"));
                }
                catch (Exception ex)
                {
                    this._ucDeviceCenter.ShowError(ex.Message, "错误");
                    return;
                }
                this._ucDeviceCenter.SafeRunMethod(() =>
                {
                    // A null log is passed in, so the list opens without a starting operation log.
                    var control = new UcDeviceScanLogList(this._ucDeviceCenter.Devices, this._ucDeviceCenter.Spots, null);
                    FrmMain.Instance.Show(control);
                });
            }
        }

        /// <summary>
        /// Like the scan-log view, but it needs a positive join count and a cached log with this
        /// id, and it has no fallback when either is missing. The permission checked here is the
        /// participant-list one.
        /// </summary>
        public void ViewScanJoinsByOperationLogId(string logId, string signInJoinCount="")
        {
            if (this._lastShowLogs != null && this._lastShowLogs.Any() && !string.IsNullOrEmpty(signInJoinCount))
            {
                long longCount;
                if (long.TryParse(signInJoinCount, out longCount) && longCount > 0)
                {
                    var currentLog = this._lastShowLogs.FirstOrDefault(t => t.LogId.ToString() == logId);
                    if (currentLog != null)
                    {
                        try
                        {
                            UserAuthorizeChecker.CheckUserAction("JoinCanList", SR.GetResource("查看参会者列表"));
                        }
                        catch (Exception ex)
                        {
                            this._ucDeviceCenter.ShowError(ex.Message, "错误");
                            return;
                        }
                        this._ucDeviceCenter.SafeRunMethod(() =>
                        {
                            var control =new UcDeviceScanJoinList(currentLog);
                            FrmMain.Instance.Show(control);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 导出签到记录
        /// </summary>
        /// <returns></returns>
        public void ExportDeviceOperationLogs(string deviceIds = "", string spotIds = "", string startTime = "",
            string endTime = "")
        {
            // Same confirm-then-export flow as ExportDeviceToFile, with a time range in place of
            // the status filter.
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                this._ucDeviceCenter.saveFileDialog.FileName = SR.GetResource("签到设备操作记录.xls");
                if (this._ucDeviceCenter.saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this._presenter.ExportDeviceOperationLogsToExcelFile(this._ucDeviceCenter.saveFileDialog.FileName,deviceIds,spotIds,startTime,endTime);
                }
            });
        }

        #region 远程交互相关方法

        /// <summary>
        /// 分页获取发送记录列表
        /// </summary>
        /// <returns></returns>
        public string GetPagedSentDeviceMessages(int pageIndex, int pageSize, string deviceIds = "", string startTime = "", string endTime = "",
            string status = "")
        {
            // The presenter's pager is serialized as returned; nothing is cached.
            var pager= this._presenter.GetPagedSentDeviceMessages(pageIndex,pageSize,deviceIds,startTime,endTime,status);

            return JsonConvert.SerializeObject(pager);
        }

        public string GetPagedDeviceMessageRelations(int pageIndex, int pageSize, string sendDeviceIds = "", string reciveDeviceIds = "",
            string startTime = "", string endTime = "", string status = "")
        {
            // Filters sent and received messages separately by sender and receiver device ids; the
            // result is not cached.
            var pager= this._presenter.GetPagedDeviceMessageRelations(pageIndex,pageSize,sendDeviceIds,reciveDeviceIds,startTime,endTime,status);
            return JsonConvert.SerializeObject(pager);
        }

        /// <summary>
        /// 获取可以发送消息的设备列表
        /// </summary>
        /// <returns></returns>
        public string GetCanReciveMessageDevices()
        {
            var pager= this._presenter.GetCanReciveMessageDevices();
            // Must run before an empty-recipient send for that send to reach these devices.
            this._canReciveMessageDevices = pager;
            return JsonConvert.SerializeObject(pager);
        }

        /// <summary>
        /// 发送设备消息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="toUsers"></param>
        /// <returns></returns>
        public string SendDeviceMessage(string content, string toUsers)
        {
            // Returns an empty string on success, or the localized failure prefix plus the
            // exception message; any exception from the presenter is caught here.
            try
            {
                var toUserDevices = toUsers;
                // An explicit recipient list is used as given. An empty one falls back to every
                // cached receivable device, and with no cache the empty value is still sent.
                if (string.IsNullOrEmpty(toUsers) && this._canReciveMessageDevices != null && this._canReciveMessageDevices.Data != null)
                {
                    // For example, cached devices with codes "A1" and "B2" become "A1,B2".
                    toUserDevices = string.Join(",",this._canReciveMessageDevices.Data.Select(t => t.EventDeviceCode).ToArray());
                }
                this._presenter.SendDeviceMessage(content, toUserDevices);
                return "";
            }
            catch (Exception ex)
            {
                return SR.GetResource("发送失败：") + ex.Message;
            }
        }

        /// <summary>
        /// Opens the detail list only for a parsable id above zero; "0", "-3" and "abc" are
        /// ignored.
        /// </summary>
        public void ViewSendDeviceMessageDetails(string messageBodyId)
        {
            long messageId;
            if (!string.IsNullOrEmpty(messageBodyId) && long.TryParse(messageBodyId,out messageId) && messageId>0)
            {
                this._ucDeviceCenter.SafeRunMethod(() =>
                {
                    var control=new UcSendDeviceMessageDetailList(messageId);
                    FrmMain.Instance.Show(control);
                });
            }
        }

        public void ViewRecivedMessageDetails()
        {
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                // A null device cache becomes an empty list, so the view always gets a list;
                // ToList hands it a new list object.
                var devices = this._ucDeviceCenter.Devices??new List<SignInEventDevice>();
                FrmMain.Instance.ShowDeviceMessagesListView(devices.ToList());
            });
        }

        /// <summary>
        /// Prompts for a file name, defaulting to a localized resource, and exports the
        /// sent-message list with the given filters only if the dialog returns OK.
        /// </summary>
        public void ExportSentMessages(string deviceIds = "", string startTime = "", string endTime = "", string status = "")
        {
            this._ucDeviceCenter.SafeRunMethod(() =>
            {
                this._ucDeviceCenter.saveFileDialog.FileName = SR.GetResource("发送设备消息列表.xls");
                if (this._ucDeviceCenter.saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this._presenter.ExportSentMessages(this._ucDeviceCenter.saveFileDialog.FileName, deviceIds, startTime, endTime, status);
                }
            });
        }

        #endregion
    }
}

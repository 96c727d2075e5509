/*
 * Guards against conflicting connections between host and client machines by comparing the device
 * list with the app config records of the business model. EnsureClientsIsOffline refuses to
 * proceed while other devices running in the current event have client app records.
 * ClearOtherClients deletes the app records of every other device when this machine is the local
 * server. VerifyDeviceIdentityStatus, for TXT storage only, rejects identity switches and a second
 * host. The two checks report a conflict by throwing SignInBaseException with a localized message
 * that lists the devices involved.
 */
using System;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Common.Filters;
using SignIn.Common.Enums;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.Monitors
{
    /// <summary>
    /// 在线终端设备状态监控器（处理在线（远程）终端连接的状态监控）
    /// </summary>
    public class OnlineDeviceStatusMonitor
    {
        /// <summary>
        /// Shared instance; the private constructor stops other instances.
        /// </summary>
        public static readonly OnlineDeviceStatusMonitor Instance = new OnlineDeviceStatusMonitor();
        private OnlineDeviceStatusMonitor() { }

        /// <summary>
        /// 确保当前活动里没有其它客户端设备连接服务器
        /// </summary>
        public void EnsureClientsIsOffline()
        {
            // Skipped when no event is open or when IsLocalModel is true.
            if (ApplicationFramework.CurrentEvent != null && !ApplicationFramework.IsLocalModel)
            {
                //有其它分机已经连接上的话，主机也不允许入库操作
                var devices = BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>().GetAllByFilter(FilterCondition.DefaultEmptyCondition);
                // A device counts as online only if its last owner event is the current event, its
                // status is Running and it is not this machine.
                var onlineDevices = devices.Where(t => t.LastOwnerEventId == ApplicationFramework.CurrentEvent.EventId && t.Status == CLSignInDevice.DeviceStatus.Running && t.DeviceCode != ApplicationFramework.CurrentDevice.DeviceCode).ToList();
                if (onlineDevices.Any())
                {
                    var apps = BusinessInterfaceVisitor.GetInterface<IAppConfigModel>().GetAllByFilter(FilterCondition.DefaultEmptyCondition);
                    // Only devices that also have an app config record with Client or SubClient
                    // identity cause the refusal; online devices without such a record are
                    // ignored.
                    var onlineApps = apps.Where(t => (t.IdentityType == RunIdentityType.Client || t.IdentityType == RunIdentityType.SubClient) && onlineDevices.Any(x => x.DeviceCode == t.DeviceCode)).ToList();

                    if (onlineApps.Any())
                    {
                        var clients = onlineDevices.Where(t => onlineApps.Any(x => x.DeviceCode == t.DeviceCode)).ToList();
                        var sb = new System.Text.StringBuilder();
                        foreach (var client in clients)
                        {
                            sb.AppendLine(client.DeviceName + "(" + client.DeviceCode + ")");
                        }
                        // The count in the message is the number of matching app config records,
                        // while the list shows one line per matching device as "Name(Code)".
                        throw new SignInBaseException(string.Format(SR.GetResource("当前有[{0}]台分机正在连接中，请先退出这些分机后重试！\r\n连接设备如下：\r\n{1}"), onlineApps.Count, sb.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// 当以本机为主机时，清除掉本机上的其它客户端的连接记录
        /// </summary>
        public void ClearOtherClients()
        {
            if (ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.SystemSetting != null && ApplicationFramework.CurrentParameter.SystemSetting.IsLocalServer)
            {
                var appModel = BusinessInterfaceVisitor.GetInterface<IAppConfigModel>();
                var list = appModel.GetAllByFilter(FilterCondition.DefaultEmptyCondition);
                // Every record whose device code differs from this device's code is deleted one by
                // one, whatever its identity type; this device's own record stays.
                var clientApps = list.Where(t => t.DeviceCode != ApplicationFramework.CurrentDevice.DeviceCode).ToList();
                if (clientApps.Any())
                {
                    foreach (var clientApp in clientApps)
                    {
                        appModel.Delete(clientApp);
                    }
                }
            }
        }

        public void VerifyDeviceIdentityStatus()
        {
            if (ApplicationFramework.CurrentParameter.SystemSetting.DataBaseType == DataBaseType.TXT)
            {
                //判断身份冲突
                string thisDevCode = ApplicationFramework.CurrentDevice != null ? ApplicationFramework.CurrentDevice.DeviceCode : WorkStationInfo.CurrentStationInfo.MacAddress;
                var appConfigModel = BusinessInterfaceVisitor.GetInterface<IAppConfigModel>();
                var list = appConfigModel.GetAllByFilter(FilterCondition.DefaultEmptyCondition);
                var thisApp = list.FirstOrDefault(t => t.DeviceCode == thisDevCode);
                if (thisApp != null)
                {
                    // A stored record for this machine must keep the same side: with IsLocalModel
                    // true it must be Client or SubClient, otherwise it must not be; a mismatch
                    // throws.
                    if (ApplicationFramework.IsLocalModel)
                    {
                        if (thisApp.IdentityType != RunIdentityType.Client && thisApp.IdentityType != RunIdentityType.SubClient)
                        {
                            throw new SignInBaseException(SR.GetResource("当前机器之前是以[主机]身份连接的，未退出登录情况下不允许以[分机]身份连接！"));
                        }
                    }
                    else
                    {
                        if (thisApp.IdentityType == RunIdentityType.Client || thisApp.IdentityType == RunIdentityType.SubClient)
                        {
                            throw new SignInBaseException(SR.GetResource("当前机器之前是以[分机]身份连接的，未退出登录情况下不允许以[主机]身份连接！"));
                        }
                    }
                }
                if (!ApplicationFramework.IsLocalModel)
                {
                    // Any other machine's record that is neither Client nor SubClient counts as a
                    // host already connected, so connecting as a host is refused and the devices
                    // behind those records are listed.
                    var otherClientApps = list.Where(t => t.IdentityType != RunIdentityType.Client && t.IdentityType != RunIdentityType.SubClient && t.DeviceCode != thisDevCode).ToList();
                    if (otherClientApps.Any())
                    {
                        var devices = BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>().GetAllByFilter(FilterCondition.DefaultEmptyCondition);
                        var clientDevices = devices.Where(t => otherClientApps.Any(x => x.DeviceCode == t.DeviceCode)).ToList();
                        var sb = new System.Text.StringBuilder();
                        foreach (var client in clientDevices)
                        {
                            sb.AppendLine(client.DeviceName + "(" + client.DeviceCode + ")");
                        }
                        throw new SignInBaseException(string.Format(SR.GetResource("当前已有主机连接中，不允许连接其它主机！连接主机如下：\r\n{0}"), sb.ToString()));
                    }
                }
            }
        }
    }
}

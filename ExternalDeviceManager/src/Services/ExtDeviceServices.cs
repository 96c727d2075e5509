/*
 * WCF service, one instance shared by concurrent calls, through which other programs register a
 * device, submit sign-in codes for it and open wing gates. Connect creates a session under a
 * random id, later calls look that id up, and Disconnect removes it. The session dictionary is
 * locked on itself because calls run in parallel. Each public method ends in Record, which logs
 * the message and the result and then returns that result.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ExternalDeviceManager.Log;
using SignIn.Entity;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Services
{
    /// <summary>
    /// 外接设备数据接口服务：其他程序以会话方式接入设备并提交签到码，或请求打开翼门闸机。
    /// Every call is written to the device status log.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ExtDeviceServices : IExtDeviceServices
    {
        /// <summary>
        /// Per-session data: the type is sent with status changes, and the name is used for sign-in
        /// and in log text.
        /// </summary>
        private class DeviceSession
        {
            public string DeviceType { get; set; }

            public string DeviceName { get; set; }
        }

        /// <summary>
        /// Keyed by session id and read or changed only under lock(_sessions).
        /// </summary>
        private readonly Dictionary<string, DeviceSession> _sessions = new Dictionary<string, DeviceSession>();

        /// <summary>
        /// Data is the new session id.
        /// </summary>
        public ActionResult Connect(string deviceType, string deviceName)
        {
            // An empty device type is refused before any session is made, so no status change is
            // sent.
            if (string.IsNullOrEmpty(deviceType))
                return Record(SR.GetResource("外接设备接入"), Failed(SR.GetResource("设备类型无效！")));
            // Format "N" gives 32 hex digits without dashes.
            var sessionId = Guid.NewGuid().ToString("N");
            lock (_sessions)
            {
                // When no device name is given, the device type is used as the name.
                _sessions.Add(sessionId, new DeviceSession { DeviceType = deviceType, DeviceName = string.IsNullOrEmpty(deviceName) ? deviceType : deviceName });
            }
            // Status is reported by device type, not by session id.
            QDServiceHelper.ExternalDeviceStatusChanged(deviceType, true);
            return Record(SR.GetResource("外接设备接入：") + deviceType + " " + deviceName, new ActionResult { Successed = true, Data = sessionId });
        }

        public ActionResult Disconnect(string sessionId)
        {
            DeviceSession session;
            if (!TryGetSession(sessionId, out session))
                return Record(SR.GetResource("外接设备断开"), Failed(SR.GetResource("无效的会话！")));
            lock (_sessions)
            {
                _sessions.Remove(sessionId);
            }
            // The removed session's type is reported as disconnected, mirroring the report made in
            // Connect.
            QDServiceHelper.ExternalDeviceStatusChanged(session.DeviceType, false);
            return Record(SR.GetResource("外接设备断开：") + session.DeviceName, new ActionResult { Successed = true });
        }

        /// <summary>
        /// Direction is the SignInDirection value (0 none, 1 in, 2 out). Data is the sign-in log id.
        /// </summary>
        public ActionResult SignIn(string sessionId, string code, int direction)
        {
            DeviceSession session;
            if (!TryGetSession(sessionId, out session))
                return Record(SR.GetResource("外接设备签到"), Failed(SR.GetResource("无效的会话！")));
            // Blank or whitespace-only codes are refused. The trimmed code is what gets signed in,
            // while the log message shows the code as it was sent.
            if (string.IsNullOrEmpty(code) || code.Trim() == "")
                return Record(SR.GetResource("外接设备签到"), Failed(SR.GetResource("签到码无效！")));
            // Passes the trimmed code and the session's device name. The other arguments are
            // fixed.
            var result = QDServiceHelper.SignInWithCode(0, 0, code.Trim(), "", (SignInDirection)direction, false, session.DeviceName);
            var message = SR.GetResource("外接设备签到：") + session.DeviceName + " " + code;
            if (result == null)
                return Record(message, Failed(SR.GetResource("签到服务无响应！")));
            // Success means the returned log id is positive. For example, LogId 0 gives Successed
            // false, the service's message, and Data "0".
            return Record(message, new ActionResult { Successed = result.LogId > 0, Message = result.Message, Data = result.LogId.ToString() });
        }

        public ActionResult OpenWingGateDoor(string ip, string uuid)
        {
            return OpenDoor(SR.GetResource("打开翼门闸机：") + ip, ip, uuid);
        }

        /// <summary>
        /// The office door is a wing gate at the given address; the name is passed on as the uuid of
        /// who opens it.
        /// </summary>
        public ActionResult OpenOfficeDoor(string name, string ip)
        {
            // The office door is opened the same way as a wing gate. The caller's name takes the
            // place of the uuid.
            return OpenDoor(SR.GetResource("打开办公室门：") + ip, ip, name);
        }

        private ActionResult OpenDoor(string message, string ip, string uuid)
        {
            // The door is opened through the main form. Before the form exists, the call fails
            // without trying.
            var frmMain = FrmMain.MainFrom;
            if (frmMain == null)
                return Record(message, Failed(SR.GetResource("外接设备管理程序未启动完成！")));
            string errMessage;
            var opened = frmMain.TryOpen268WingGateReaderByIp(ip, uuid, out errMessage);
            // The form's error text becomes the result message whether or not the door opened.
            return Record(message, new ActionResult { Successed = opened, Message = errMessage });
        }

        private bool TryGetSession(string sessionId, out DeviceSession session)
        {
            session = null;
            // A null or empty id is rejected without taking the lock.
            if (string.IsNullOrEmpty(sessionId))
                return false;
            lock (_sessions)
            {
                return _sessions.TryGetValue(sessionId, out session);
            }
        }

        private static ActionResult Failed(string message)
        {
            return new ActionResult { Successed = false, Message = message };
        }

        private static ActionResult Record(string message, ActionResult result)
        {
            // The logged text is the call's message followed by the result message, so a failed
            // sign-in logs the label and then the reason.
            ExternalDeviceStatusLogRecorder.DefaultRecorder.Record(ExternalDeviceStatusLogRecorder.CreatNewLog(message + " " + result.Message, result));
            return result;
        }
    }
}

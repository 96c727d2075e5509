/*
 * Runs the external-device manager window. It connects to the sign-in service, watches the owner
 * process, and turns readings from readers and gates into sign-ins or forwarded data. Readings
 * arrive three ways: through the DeviceManager events for registered devices, through the
 * turnstile ActiveX control's callbacks, and through per-device handlers attached when a menu item
 * opens a reader. Each reading ends in QDServiceHelper.SignInWithCode or ExternalDeviceReadData,
 * and gates are opened or lit from the result. _currentEvent and _activedSpot are shared state
 * that Record uses to fill missing ids on status logs. Only timerCheckServer_Tick sets the flag
 * that lets a Close go through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using ExternalDeviceManager.Log;
using ExternalDeviceManager.Readers;
using ExternalDeviceManager.Readers.AeRfidChannel;
using ExternalDeviceManager.Readers.InspiryQrcode;
using ExternalDeviceManager.Readers.Renos;
using ExternalDeviceManager.Readers.RollerGate;
using ExternalDeviceManager.Readers.WingGate;
using ExternalDeviceManager.Readers.WingGate.LL268;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers;
using ExternalDeviceManager.Services;
using Newtonsoft.Json;
using JSONHelper = SignIn.Common.JSONHelper;
using SignIn.Entity;
using SignIn.Entity.ExternalDevice;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using UHFReader09Net;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 外接设备管理程序主窗口
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// 签到服务的地址
        /// </summary>
        private readonly string _signInServiceAddress;

        /// <summary>
        /// 当前类
        /// </summary>
        public static FrmMain MainFrom { get; private set; }

        /// <summary>
        /// 当前考试
        /// </summary>
        private readonly CLEvent _currentEvent;

        /// <summary>
        /// 当前考场
        /// </summary>
        private CLSpot _activedSpot;

        /// <summary>
        /// 闸机连接端口号
        /// </summary>
        private const int BrakeMachineConnectPort = 1766;

        /// <summary>
        /// 设备管理器
        /// </summary>
        private DeviceManager _deviceManager;

        /// <summary>
        /// 所属进程
        /// </summary>
        private readonly Process _ownerProcess;

        /// <summary>
        /// 闸机类型
        /// </summary>
        private const string BrakeMachineName = "axVELMEVAN32X";

        /// <summary>
        /// 身份证阅读器
        /// </summary>
        private IdNoCardReader _idReader;

        /// <summary>
        /// 是否是第一次加载
        /// </summary>
        private bool _isFirstLoad;

        /// <summary>
        /// 进程是否退出
        /// </summary>
        private bool _fromOwnerProcessExited;

        /// <summary>
        /// 地毯监控端口
        /// </summary>
        private BeeDancingCarpetReader _carpetReader;

        /// <summary>
        /// 地毯监控配套读卡器
        /// </summary>
        private BeeDancingCarpetUsbReader _carpetUsbReader;

        /// <summary>
        /// 迈德威视读卡器M500
        /// </summary>
        private M500RfidReader _m500RfidReader;

        /// <summary>
        /// RFID通道读卡器
        /// </summary>
        private RFIdChannelReader _channelReader;

        /// <summary>
        /// 舒臣翼门闸机
        /// </summary>
        private ShuChenWingGateReader _shuchenWingGateReader;

        /// <summary>
        /// LL268翼门闸机
        /// </summary>
        private Frm268WingGateReaderMonitor _frm268WingGateReaderMonitor;

        /// <summary>
        /// 三体翼门闸机
        /// </summary>
        private SanTiWingGateReader _santiWingGateReader;

        /// <summary>
        /// 1356协议的RFID读卡器
        /// </summary>
        private RFId1356Reader _rfidReader1356;

        /// <summary>
        /// 超高频读卡器连接
        /// </summary>
        private UhfRfidReader _uhfRfidReader;

        /// <summary>
        /// 意锐二维码扫描器
        /// </summary>
        private InspiryQrcodeReader _inspiryQrcodeReader;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="signInServiceAddress">WCF签到管理服务地址</param>
        /// <param name="ownerProcessId">所属进程ID</param>
        public FrmMain(string signInServiceAddress, int ownerProcessId)
        {
            // An empty service address or an owner id below 5 is rejected before anything is
            // started.
            if (string.IsNullOrEmpty(signInServiceAddress))
                throw new ArgumentNullException("signInServiceAddress");
            if (ownerProcessId < 5)
                throw new ArgumentException(SR.GetResource("无效的所属进程！"));
            // Process.GetProcessById throws when no process with this id is running, so a dead
            // owner also stops construction here, before the service address is applied or any
            // device is started.
            _ownerProcess = Process.GetProcessById(ownerProcessId);
            if (_ownerProcess == null)
                throw new ArgumentException(SR.GetResource("获取所属服务失败！"));
            // Controls such as tbLog and timerCheckServer exist only after InitializeComponent,
            // and the steps below use them: RefreshActivedSpot may log a failure into tbLog, and
            // the constructor enables timerCheckServer.
            InitializeComponent();
            // The address is kept and handed to QDServiceHelper, so every QDServiceHelper call
            // below and in the handlers goes to this service.
            _signInServiceAddress = signInServiceAddress;
            //初始化签到服务
            QDServiceHelper.SetServiceBaseUrl(_signInServiceAddress);
            // _currentEvent is read once and is readonly, so every status log that Record fills
            // gets this event's id; nothing in this class reads it again. A null result is
            // tolerated, because Record then leaves EventId as it is.
            _currentEvent = QDServiceHelper.GetEvent();
            //获取签到点信息
            RefreshActivedSpot();
            //启动外接设备管理器
            StartDeviceManager();
            //启动进程检查
            timerCheckServer.Enabled = true;
            //启用外部设备数据接口服务
            StartExtDeviceSerivce();
            // MainFrom is assigned last, so it is only visible once construction has finished
            // without throwing.
            MainFrom = this;
        }

        /// <summary>
        /// Runs for each controller that connects to the turnstile control. It switches the
        /// controller to automatic upload and sets its clock; nothing is sent to the sign-in
        /// service here.
        /// </summary>
        private void axVELMEVAN32X_OnSYACSConnect(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEvent e)
        {
            // The body runs through UiHelper.SafeRunMethod with this form, the same wrapper
            // ShowLog uses before it touches tbLog.
            UiHelper.SafeRunMethod(this, () =>
            {
                // On every new controller connection, the controller is switched to automatic
                // record upload and its clock is set to this machine's local time.
                axVELMEVAN32X.SetAutoUpRecordX(e.cSock);
                // The control's colour shows the connection state: green here, red in the
                // disconnect handler.
                axVELMEVAN32X.Color = Color.Green;

                // Every part of DateTime.Now fits in a ushort (years stop at 9999), so the casts
                // into the TDateTime fields lose nothing.
                BrakeMachineDefine.TDateTime sDateTime = new BrakeMachineDefine.TDateTime();
                DateTime dt = DateTime.Now;
                sDateTime.wYear = (ushort)dt.Year;
                sDateTime.wMonth = (ushort)dt.Month;
                sDateTime.wDay = (ushort)dt.Day;
                sDateTime.wHour = (ushort)dt.Hour;
                sDateTime.wMinute = (ushort)dt.Minute;
                sDateTime.wSecond = (ushort)dt.Second;
                // The date is marshalled into unmanaged memory because the control takes a raw
                // address. The control receives that address as an int. The block is freed right
                // after SetConDateTimeX returns, so the control must not keep the pointer.
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(sDateTime));
                Marshal.StructureToPtr(sDateTime, ptr, false);
                axVELMEVAN32X.SetConDateTimeX(e.cSock, (int)ptr);
                Marshal.FreeHGlobal(ptr);
            });
        }

        private void axVELMEVAN32X_OnSYACSDisConnect(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEvent e)
        {
            UiHelper.SafeRunMethod(this, () =>
            {
                // On disconnect the log view is only scrolled and the control turns red; no device
                // state is reported to the service from here.
                tbLog.ScrollToCaret();
                axVELMEVAN32X.Color = Color.Red;
            });
        }


        /// <summary>
        /// Reads the data of other controller command events through GetConDataX. Unlike the card
        /// and record handlers, no branch calls TrySignIn or opens a relay.
        /// </summary>
        private void axVELMEVAN32X_OnSYACSOtherCMD(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSOtherCMDEvent e)
        {
            // cRes and para are passed by reference and filled by GetConDataX; starting them at 0
            // gives each call known values.
            byte cRes = 0;
            short para = 0;

            switch (e.eventInfo)
            {
                // Each listed event id reads its payload into a buffer sized for that payload: two
                // bytes for 70, one byte for the others. Every buffer is freed right after it is
                // read.
                case 70:
                    {
                        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(default(UInt16)));
                        axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr);
                        var Obj = Marshal.PtrToStructure(ptr, typeof(UInt16));
                        // FreeHGlobal comes after PtrToStructure because the value has to be
                        // copied out before the block is released.
                        Marshal.FreeHGlobal(ptr);
                    }
                    break;
                case 75:
                    {
                        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(default(byte)));
                        axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr);
                        var Obj = Marshal.PtrToStructure(ptr, typeof(byte));

                        Marshal.FreeHGlobal(ptr);
                    }
                    break;
                case 5:
                    {
                        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(default(byte)));
                        axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr);
                        var Obj = Marshal.PtrToStructure(ptr, typeof(byte));

                        Marshal.FreeHGlobal(ptr);
                    }
                    break;
                case 33:
                    {
                        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(default(byte)));
                        axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr);
                        var Obj = Marshal.PtrToStructure(ptr, typeof(byte));

                        Marshal.FreeHGlobal(ptr);
                    }
                    break;
                default:
                    // For event ids not listed above, the data is still fetched through
                    // GetConDataX, but with a null (0) buffer address, so nothing is copied.
                    axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, 0);
                    break;
            }
        }

        /// <summary>
        /// Handles a card presented at a controller. The card number text is taken from the event's
        /// data, signed in through TrySignIn, and relay 1 on the sending socket is opened only on
        /// success.
        /// </summary>
        private void axVELMEVAN32X_OnSYACSUpCom(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEvent e)
        {
            byte cRes = 0;
            short para = 0;

            var bytesArray = new byte[256];
            IntPtr ptr = Marshal.AllocHGlobal(256);
            // The card number is read only when GetConDataX returns 0. The buffer is freed on both
            // paths.
            if (axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr) == 0)
            {
                // cRes is a byte, so it is at most 255. Copying cRes bytes and writing the
                // terminator at bytesArray[cRes] therefore stays inside the 256-byte array. For
                // example, cRes = 10 copies bytes 0–9 and zeroes index 10.
                Marshal.Copy(ptr, bytesArray, 0, cRes);
                bytesArray[cRes] = 0;
                //最多256字节
                string sCardNo = Encoding.ASCII.GetString(bytesArray);
                // GetString decodes all 256 bytes, so the string is cut back to the cRes
                // characters actually received. With cRes = 10, the card number is the first 10
                // characters.
                sCardNo = sCardNo.Substring(0, cRes);
                // For cRes = 0, nothing is copied, index 0 is zeroed and Substring(0, 0) gives "".
                // TrySignIn then rejects the empty string, so a zero-length card never opens the
                // gate.
                var signInResult = TrySignIn(sCardNo);
                if (signInResult)
                {
                    int value = 1;
                    // A successful sign-in opens relay 1 on the same socket that sent the card. A
                    // failed sign-in leaves the gate closed.
                    axVELMEVAN32X.OpenRlyByBhX(e.cSock, (byte)value, 100);
                }
            }
            // The buffer stays allocated through TrySignIn and the relay call, so it is held for
            // the whole service round trip.
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// Handles batches of swipe records from a controller. The records are copied out of
        /// unmanaged memory, shown, and turned into numeric ids. EnterUpRecordX is sent for event
        /// 8, and each id is then signed in on its own.
        /// </summary>
        private void axVELMEVAN32X_OnSYACSUpRecord(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEvent e)
        {
            byte cRes = 0;
            short para = 0;

            // Entries past cRes keep their default values. ShowReco and GetIds are given cRes, so
            // they know how many entries are filled.
            BrakeMachineDefine.Tupreco[] sTupreco = new BrakeMachineDefine.Tupreco[41];
            // The managed array and the unmanaged block are both sized for 41 Tupreco records. The
            // loop below therefore relies on the control reporting no more than 41 records in
            // cRes.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BrakeMachineDefine.Tupreco)) * 41);

            // ptrTemp walks the block while ptr keeps the start address, which FreeHGlobal needs
            // at the end.
            IntPtr ptrTemp = ptr;

            //上传记录也可以读取新记录
            if (axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr) == 0)
            {
                // show control id
                var record = SR.GetResource("控制器ID:") + para.ToString("D3") + " 上传记录类型:";

                // show record type
                if (e.eventInfo == 1)
                    record += "ReadNextRecordX";
                else if (e.eventInfo == 2)
                    record += "ReadRecordX";
                else
                    record += "SetAutoUpRecordX";

                // With cRes = 0 the loop does nothing, and ShowReco and GetIds receive a count of
                // zero.
                for (int i = 0; i < cRes; i++)
                {
                    // PtrToStructure copies each record into the managed array, so the records
                    // stay valid after the unmanaged block is freed.
                    sTupreco[i] = (BrakeMachineDefine.Tupreco)Marshal.PtrToStructure(ptrTemp, typeof(BrakeMachineDefine.Tupreco));
                    // The read pointer is advanced by one marshalled record size per iteration.
                    // Record i is read from ptr + i * SizeOf(Tupreco). The address is handled as
                    // an int, the same way the control receives it.
                    ptrTemp = (IntPtr)((int)ptrTemp + Marshal.SizeOf(typeof(BrakeMachineDefine.Tupreco)));
                }
                // ShowReco is called before any sign-in, so the records are shown even if every
                // later sign-in fails.
                BrakeMachineDefine.ShowReco(sTupreco, cRes);
                IList<Int64> idCodes = BrakeMachineDefine.GetIds(sTupreco, cRes);
                // EnterUpRecordX is sent only for event 8. It is sent before the per-card sign-in
                // calls below, so it does not wait on the service.
                if (e.eventInfo == 8)
                {
                    axVELMEVAN32X.EnterUpRecordX(e.cSock);
                }

                // The sign-ins run one after another on the handler's thread, so a slow service
                // call delays the next id and its relay command.
                foreach (var item in idCodes)
                {
                    // Ids are zero-padded to ten digits before sign-in. For example, 12345 becomes
                    // "0000012345". Each id is signed in on its own, and each successful one opens
                    // relay 1 again.
                    var signInResult = TrySignIn(item.ToString("D10"));
                    if (signInResult)
                    {
                        int value = 1;
                        axVELMEVAN32X.OpenRlyByBhX(e.cSock, (byte)value, 100);
                    }
                }
            }

            // ptr, not ptrTemp, is freed, because after the loop ptrTemp points past the start of
            // the block.
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// Handles a sign event. One byte of data is copied into bytesArray when it is available;
        /// no sign-in or relay command follows.
        /// </summary>
        private void axVELMEVAN32X_OnSYACSUpSign(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEvent e)
        {
            var bytesArray = new byte[1];
            byte cRes = 0;
            short para = 0;

            // The buffer is exactly one byte, and only that byte is copied out when GetConDataX
            // returns 0.
            IntPtr ptr = Marshal.AllocHGlobal(1);
            if (axVELMEVAN32X.GetConDataX(e.cSock, ref cRes, ref para, e.eventInfo, (int)ptr) == 0)
            {
                Marshal.Copy(ptr, bytesArray, 0, 1);
            }
            // The one-byte block is freed whether or not GetConDataX succeeded.
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// 尝试签到
        /// </summary>
        /// <param name="message"></param>
        /// <returns>是否签到成功</returns>
        private bool TrySignIn(string message)
        {
            var recordId = message;
            // Null or empty input is rejected without calling the service. A whitespace-only value
            // passes this check, is trimmed to an empty string and is still sent.
            if (string.IsNullOrEmpty(recordId)) return false;
            recordId = recordId.Trim();
            // Any service exception counts as a failed sign-in, so the caller keeps the gate
            // closed instead of failing. Success means the service returned a positive LogId.
            try
            {
                // BrakeMachineName is sent as the device field and also builds the label. Every
                // controller connected to the control therefore signs in under one name, whichever
                // socket sent the card. The two leading ids are 0.
                var result = QDServiceHelper.SignInWithCode(0, 0, recordId, BrakeMachineName, SignInDirection.NoDirection, false, BrakeMachineName + SR.GetResource("闸机"));
                return result.LogId > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 启动外接设备数据接口服务
        /// </summary>
        private void StartExtDeviceSerivce()
        {
            // The service host starts on a worker so the constructor does not wait for it.
            // Failures are only logged.
            var backWorker = new BackgroundWorker();
            // DoWork runs on a thread-pool thread, so the WriteLog calls here reach tbLog only
            // through ShowLog's UiHelper.SafeRunMethod call.
            backWorker.DoWork += (sender, args) =>
            {
                try
                {
                    // The worker is not awaited, so the host can come up before or after MainFrom
                    // is assigned at the end of the constructor.
                    ExtDeviceServiceHost.Instance.StartService();
                    WriteLog(null, SR.GetResource("开启外接服务接口成功！"));
                }
                catch (Exception ex)
                {
                    WriteLog(null, SR.GetResource("开启外接服务接口失败"), ex);
                }
            };
            backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 启动组件
        /// </summary>
        private void StartComponents()
        {
            #region 启动闸机

            // The SDK version is shown in hex with a dot after the first digit. For example, 0x123
            // is shown as "1.23", and a single digit such as 5 is shown as "5.".
            axVELMEVAN32X.Caption = SR.GetResource("闸机版本：") + axVELMEVAN32X.GetSDKVerX().ToString("x").Insert(1, ".");

            axVELMEVAN32X.LoadFCPSDKX(BrakeMachineConnectPort);
            // The control is made visible only after LoadFCPSDKX has been called with the fixed
            // port constant.
            axVELMEVAN32X.Visible = true;

            #endregion
        }

        /// <summary>
        /// Creates the one DeviceManager this form uses. Every menu-driven reader is later
        /// registered on the same instance, so the two handlers attached here see readings and
        /// state changes for all devices registered on it.
        /// </summary>
        private void StartDeviceManager()
        {
            _deviceManager = new DeviceManager();
            // The handlers are attached before the ID reader is registered, so its first events
            // and state changes are not missed.
            _deviceManager.OnExternalDeviceStateChanged += _deviceManager_OnExternalDeviceStateChanged;
            _deviceManager.OnRecivedExternalDeviceData += _deviceManager_OnRecivedExternalDeviceData;
            // The ID-card reader is the only device started together with the form; every other
            // reader waits for its menu item.
            _idReader = new IdNoCardReader(500);
            _deviceManager.RegistDevice(_idReader, true);
        }

        /// <summary>
        /// Central handler for readings raised through the device manager. It derives the API
        /// device name, builds a DirectionRecordData for the reading, and then either signs in or
        /// forwards the data to the service.
        /// </summary>
        private void _deviceManager_OnRecivedExternalDeviceData(object sender, RecivedExternalDataEventArgs e)
        {
            // The sender is cast before the try, so a sender that is not an AbstrctExternalReader
            // throws here, and no status log is written for that reading.
            var theReader = (AbstrctExternalReader)sender;
            // Each local starts as null or empty so the finally block can build a status log
            // whatever step failed.
            var errMsg = "";
            var directionRecordData = (DirectionRecordData)null;
            var exception = (Exception)null;
            var SignInResult = (SignInWithCodeResult)null;
            try
            {
                // The API device name is the part before the first underscore, with leading
                // underscores ignored. For example, "Reader_COM3" becomes "Reader" and "_A_B"
                // becomes "A". A name that is empty or made only of underscores throws here; the
                // catch below records that.
                var deviceNameForApi = theReader.DeviceName.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0];
                // DeviceType.CardInfoReader is another name for IdCardReader, so this branch
                // handles the ID-card reader. Its whole card record is serialised to JSON, and
                // that JSON, not the card code, is forwarded.
                if (theReader.DeviceType == DeviceType.CardInfoReader)
                {
                    // If RecivedData is not a CardInfo, aa is null and the next line throws. The
                    // catch turns that into a logged error.
                    var aa = e.RecivedData as CardInfo;
                    WriteLog(theReader, SR.GetResource("接收到身份证读卡数据：") + aa.Code, null, false);
                    var newRecivedData = JSONHelper.Serialize(aa);
                    // RecordId holds the card code and Source the full JSON, so the status log
                    // keeps both the number and the whole card record.
                    directionRecordData = new DirectionRecordData()
                    {
                        RecordDateTime = DateTime.Now,
                        RecordId = aa.Code,
                        Source = newRecivedData,
                    };
                    // An ID reader whose name has no underscore is forwarded under its full name;
                    // for example, "IdReader" stays "IdReader".
                    QDServiceHelper.ExternalDeviceReadData(deviceNameForApi, newRecivedData);
                }
                else
                {
                    // RecivedDataString is the text form fixed when the event args were built, so
                    // it is the same string for every handler of this reading.
                    var recordId = e.RecivedDataString;
                    // Room readers and roller gates can deliver a DirectionRecordData of their
                    // own, which is kept as is. Every other reading is wrapped with the current
                    // time and the raw data as its source.
                    if ((theReader.DeviceType == DeviceType.RfidReader || theReader.DeviceType == DeviceType.RollerGateReader) && e.RecivedData is DirectionRecordData)//考场读卡器
                    {
                        directionRecordData = (DirectionRecordData)e.RecivedData;
                        recordId = directionRecordData.RecordId;
                    }
                    else
                    {
                        // Source is the raw data joined with an empty string, so a null reading
                        // becomes "" instead of throwing. A byte array, for example, becomes its
                        // type name, System.Byte[].
                        directionRecordData = new DirectionRecordData()
                        {
                            RecordDateTime = DateTime.Now,
                            RecordId = recordId,
                            Source = e.RecivedData + ""
                        };
                    }

                    // recordLog is false here because the finally block writes the status log
                    // itself; otherwise the reading would be logged twice.
                    WriteLog(theReader, SR.GetResource("接收到读卡数据：") + recordId, null, false);
                    // Only card readers and RFID readers sign in directly. All other device types
                    // just forward the raw reading to the service.
                    if (theReader.DeviceType == DeviceType.CardReader || theReader.DeviceType == DeviceType.RfidReader)
                    {
                        // Card and RFID readers sign in with an empty device field, no direction,
                        // and the full reader name as label. The forwarding path uses the
                        // shortened name instead.
                        SignInResult = QDServiceHelper.SignInWithCode(0, 0, recordId, "", SignInDirection.NoDirection, false, theReader.DeviceName);
                    }
                    else
                    {
                        // Every other device type forwards recordId. For a roller gate that
                        // delivered its own DirectionRecordData, this is that record's RecordId
                        // rather than the text form of the event.
                        QDServiceHelper.ExternalDeviceReadData(deviceNameForApi, recordId);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception and its message are kept for the status log. Nothing is rethrown,
                // so a failure inside the try never reaches the device manager.
                exception = ex;
                errMsg = ex.Message;
            }
            finally
            {
                // The finally block always writes one status log per reading, even after an
                // exception. directionRecordData can be null if the failure came first, and
                // SignInResult stays null on the forwarding paths.
                var log = ExternalDeviceStatusLogRecorder.CreateNewSignInLog(theReader, directionRecordData, SignInResult, errMsg, exception);
                Record(log);
            }
        }

        /// <summary>
        /// Reports each state change to the service under the API device name, which is derived the
        /// same way as for readings.
        /// </summary>
        private void _deviceManager_OnExternalDeviceStateChanged(object sender, ExternalStateChangedEventArgs e)
        {
            // Exceptions are swallowed so that a failed status report never reaches the device
            // manager or the LL268 monitor, which also raise this event.
            try
            {
                // This cast is inside the try, so a sender of another type is ignored without a
                // log.
                var reader = (AbstrctExternalReader)sender;
                WriteLog(reader, SR.GetResource("接收到设备状态变化：") + e.NewState);
                // For example, a reader named "Gate_1" is reported to the service as "Gate".
                var deviceNameForApi = reader.DeviceName.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0];
                // Only ExternalDeviceState.Connected is reported as online. Every other state is
                // reported as offline.
                QDServiceHelper.ExternalDeviceStatusChanged(deviceNameForApi, e.NewState == ExternalDeviceState.Connected);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 双击托盘图标显示窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // The window is restored only from the minimized state. The tray icon is hidden
                // while the window is shown, and FormClosing shows it again.
                ShowInTaskbar = true;
                WindowState = FormWindowState.Normal;
                Activate();
                notifyIcon.Visible = false;
            }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // _isFirstLoad becomes true after the first load, so the startup log and the
            // minimizing happen only once.
            if (!_isFirstLoad)
            {
                WriteLog(null, SR.GetResource("外加设备管理程序启动"));
                _isFirstLoad = true;
                WindowState = FormWindowState.Minimized;
            }
        }
        /// <summary>
        /// Central log routine, called from both UI and worker threads. It optionally records a
        /// status log, writes the file log through Logger, and appends the message to tbLog. Any
        /// exception, including one from Record, is caught, so logging never fails a caller.
        /// </summary>
        public void WriteLog(AbstrctExternalReader reader, string log, Exception ex = null, bool recordLog = true)
        {
            try
            {
                // Callers that write their own sign-in status log pass recordLog false, so the
                // same event is not recorded twice.
                if (recordLog) Record(reader, log, ex);
                // Logger.WriteLog is called whatever recordLog is, so every message reaches the
                // file log even when no status log is recorded.
                Logger.WriteLog(log, ex);
                var sb = new StringBuilder();
                sb.AppendLine(log);
                if (ex != null)
                {
                    sb.AppendLine(ex.ToString());
                }
                // Only the message, not the exception text, is shown in tbLog; the exception goes
                // to Logger and the status log.
                ShowLog(log);
            }
            catch (Exception ex1)
            {
                // Errors from logging go only to the console; they are not shown in tbLog and are
                // not rethrown.
                Console.WriteLine(ex1);
            }
        }

        /// <summary>
        /// Appends one line to tbLog. An error inside the UI call is swallowed, so a failed append
        /// is not reported anywhere.
        /// </summary>
        private void ShowLog(string log)
        {
            // The form is checked for disposal before UiHelper.SafeRunMethod is called, so workers
            // that finish after shutdown do not touch tbLog.
            if (!IsDisposed && !Disposing)
            {
                UiHelper.SafeRunMethod(this, () =>
                {
                    try
                    {
                        tbLog.AppendText(log + "\n");
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Runs on the timer's 1000 ms interval, set in InitializeComponent, for as long as the
        /// owner process is alive.
        /// </summary>
        private void timerCheckServer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the check runs. It is restarted only if the owner is
            // still alive, so shutdown runs once.
            timerCheckServer.Enabled = false;
            if (_ownerProcess.HasExited)
            {
                // The exit is logged before the devices are cleared, so the message still reaches
                // the status log and tbLog.
                WriteLog(null, SR.GetResource("检测到主程序退出，退出外接程序！"));
                //退出所有设备
                _deviceManager.Clear(true);
                // The LL268 monitor is flagged as closed by owner exit before Close, and this flag
                // lets its own close go through.
                if (_frm268WingGateReaderMonitor != null)
                {
                    _frm268WingGateReaderMonitor.CloseByOwnerPorcessExited = true;
                    _frm268WingGateReaderMonitor.Close();
                }
                // This flag must be set before Close. Otherwise FrmMain_FormClosing cancels the
                // close and only hides the window.
                _fromOwnerProcessExited = true;
                //释放资源
                Close();
                // Application.Exit follows Close so that every message loop of the application
                // ends, including the one of the LL268 monitor window.
                Application.Exit();
                return;
            }

            timerCheckServer.Enabled = true;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close from the user only hides the form to the tray and clears the log. The form
            // really closes only after the owner process has exited.
            if (!_fromOwnerProcessExited)
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                notifyIcon.Visible = true;
                // tbLog is cleared on each hide, so the view starts empty the next time it is
                // restored from the tray.
                tbLog.Clear();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Toggles the carpet monitor. Starting builds a BeeDancingCarpetReader on the communicator
        /// chosen in the dialog and opens it on a worker. Stopping unregisters it after a
        /// confirmation.
        /// </summary>
        private void MoniterCarpetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The port dialog opens when the item is unchecked or no reader exists yet.
                // Otherwise the click asks to stop monitoring.
                if (!MoniterCarpetToolStripMenuItem.Checked || _carpetReader == null)
                {
                    // The dialog gets 115200 here, as it does for every serial reader in this form
                    // except the SanTi gate, which uses 19200.
                    var frm = new FrmConfigComCommunicator(115200);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        var communicator = frm.Communicator;
                        // _carpetReader is replaced on every start, before the port is opened, so
                        // after a failed start the field holds a reader that never opened.
                        _carpetReader = new BeeDancingCarpetReader(communicator);
                        var backWorker = new BackgroundWorker();
                        backWorker.WorkerReportsProgress = true;
                        backWorker.DoWork += (o, args) =>
                        {
                            var times = 0;
                            var opened = false;
                            Exception ex = null;
                            // This loop makes up to five attempts with no pause between them. The
                            // last exception is kept for RunWorkerCompleted.
                            while (!opened && times < 5)
                            {
                                times++;
                                try
                                {
                                    backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试打开地毯监控端口..."), times));
                                    _carpetReader.StartMonitor();
                                    // RegistDevice follows StartMonitor in the same try, so a
                                    // reader is registered only after its monitor has started. If
                                    // registering throws, the next attempt calls StartMonitor
                                    // again.
                                    _deviceManager.RegistDevice(_carpetReader, true);
                                    opened = true;
                                }
                                catch (Exception exception)
                                {
                                    ex = exception;
                                }
                            }

                            if (!opened && ex != null)
                            {
                                args.Result = ex;
                            }
                        };
                        // ReportProgress raises ProgressChanged on the UI thread that started the
                        // worker, so each attempt is logged there.
                        backWorker.ProgressChanged += (o, args) =>
                        {
                            if (args.UserState != null)
                            {
                                WriteLog(_carpetReader, args.UserState.ToString());
                            }
                        };
                        backWorker.RunWorkerCompleted += (o, args) =>
                        {
                            // A failure is logged here in RunWorkerCompleted, after the click
                            // handler has returned, and the menu item stays unchecked.
                            if (args.Result != null && args.Result is Exception)
                            {
                                WriteLog(_carpetReader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                                return;
                            }

                            // The item is checked only in RunWorkerCompleted, so it stays
                            // unchecked while attempts run; a click in that time opens another
                            // port dialog.
                            MoniterCarpetToolStripMenuItem.Checked = true;
                            WriteLog(_carpetReader, SR.GetResource("开启地毯监控成功！"));
                        };
                        backWorker.RunWorkerAsync();
                    }
                }
                else if (MessageBox.Show(this, SR.GetResource("确定要停止地毯监控吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Stopping only unregisters the reader. The field keeps the old instance until
                    // the next start replaces it.
                    _deviceManager.UnRegistDevice(_carpetReader);
                    MoniterCarpetToolStripMenuItem.Checked = false;
                    WriteLog(_carpetReader, SR.GetResource("关闭地毯监控成功！"));
                }
            }
            catch (Exception ex)
            {
                // A checked item means the click was trying to stop monitoring, so the message
                // says "关闭". An unchecked item means it was trying to start, so the message says
                // "开启".
                WriteLog(_carpetReader, (MoniterCarpetToolStripMenuItem.Checked ? SR.GetResource("关闭") : SR.GetResource("开启")) + SR.GetResource("地毯监控失败：") + ex);
            }
        }

        /// <summary>
        /// Forwards each carpet reading's text to the service under SignIn.Framework's CarpetReader
        /// type, not under a name derived from the reader.
        /// </summary>
        private void _carpetReader_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            WriteLog(_carpetReader, SR.GetResource("接收到地毯读卡数据：") + e.RecivedDataString);
            //发送签到数据
            QDServiceHelper.ExternalDeviceReadData(SignIn.Framework.Constants.DeviceType.CarpetReader, e.RecivedDataString);

        }

        /// <summary>
        /// Same check-and-confirm toggle as the carpet item; the start work is in
        /// InitCarpetUsbReader.
        /// </summary>
        private void MoniterCarpetUsbReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MoniterCarpetUsbReaderToolStripMenuItem.Checked || _carpetUsbReader == null)
                {
                    var frm = new FrmConfigComCommunicator(115200);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        InitCarpetUsbReader(frm.Communicator);
                    }
                }
                else if (MessageBox.Show(this, SR.GetResource("确定要停止地毯配套读卡器监控吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    _deviceManager.UnRegistDevice(_carpetUsbReader);
                    MoniterCarpetUsbReaderToolStripMenuItem.Checked = false;
                    WriteLog(_carpetUsbReader, SR.GetResource("关闭地毯监控配套读卡器成功！"));
                }
            }
            catch (Exception ex)
            {
                WriteLog(_carpetUsbReader, (MoniterCarpetUsbReaderToolStripMenuItem.Checked ? SR.GetResource("关闭") : SR.GetResource("开启")) + SR.GetResource("地毯配套读卡器监控失败：") + ex);
            }
        }

        private void InitCarpetUsbReader(ComCommunicator communicator)
        {
            // A new reader wraps the communicator on every start; any earlier _carpetUsbReader is
            // not touched here.
            _carpetUsbReader = new BeeDancingCarpetUsbReader(communicator);
            var backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception ex = null;
                // This loop makes up to five attempts, and each failed one sleeps 1000 ms,
                // including the last. Five failures therefore take about five seconds of sleep
                // before the error is reported.
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试打开地毯监控端口..."), times));
                        _carpetUsbReader.StartMonitor();
                        _deviceManager.RegistDevice(_carpetUsbReader, true);
                        opened = true;
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                    if (!opened)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!opened && ex != null)
                {
                    args.Result = ex;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
                {
                    if (args.UserState != null)
                    {
                        WriteLog(_carpetUsbReader, args.UserState.ToString());
                    }
                };
            backWorker.RunWorkerCompleted += (o, args) =>
                {
                    if (args.Result != null && args.Result is Exception)
                    {
                        // This failure is logged in RunWorkerCompleted, outside the try/catch of
                        // the menu click handler.
                        WriteLog(_carpetUsbReader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                        return;
                    }
                    MoniterCarpetUsbReaderToolStripMenuItem.Checked = true;
                    WriteLog(_carpetUsbReader, SR.GetResource("开启地毯监控配套读卡器成功！"));
                };
            backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Carpet USB readings are forwarded under the RfidReader type, the same type the M500
        /// handler uses.
        /// </summary>
        private void _carpetUsbReader_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            WriteLog(_carpetUsbReader, SR.GetResource("接收到地毯配套读卡器读卡数据：") + e.RecivedDataString);
            QDServiceHelper.ExternalDeviceReadData(SignIn.Framework.Constants.DeviceType.RfidReader, e.RecivedDataString);
        }

        /// <summary>
        /// Toggles the M500 reader with the same check-and-confirm pattern; the start work is in
        /// InitM500RfidReader.
        /// </summary>
        private void m500ReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m500ReaderToolStripMenuItem.Checked || _m500RfidReader == null)
            {
                var frm = new FrmConfigComCommunicator(115200);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitM500RfidReader(frm.Communicator);
                }
            }
            else if (MessageBox.Show(this, SR.GetResource("确定要停止M500读卡器监控吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                _deviceManager.UnRegistDevice(_m500RfidReader);
                m500ReaderToolStripMenuItem.Checked = false;
                WriteLog(_m500RfidReader, SR.GetResource("关闭M500读卡器读卡器成功！"));
            }
        }

        /// <summary>
        /// Same retry worker as InitCarpetUsbReader, but on failure it also stops and disposes the
        /// communicator. The carpet and RFID channel paths do not stop theirs.
        /// </summary>
        private void InitM500RfidReader(ComCommunicator communicator)
        {
            _m500RfidReader = new M500RfidReader(communicator);
            var backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception ex = null;
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试打开端口..."), times));
                        _m500RfidReader.StartMonitor();
                        _deviceManager.RegistDevice(_m500RfidReader, true);
                        opened = true;
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                    if (!opened)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!opened && ex != null)
                {
                    args.Result = ex;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
            {
                if (args.UserState != null)
                {
                    WriteLog(_m500RfidReader, args.UserState.ToString());
                }
            };
            backWorker.RunWorkerCompleted += (o, args) =>
            {
                // If opening fails, the communicator from the dialog is stopped and then disposed,
                // and the menu item stays unchecked.
                if (args.Result != null && args.Result is Exception)
                {
                    WriteLog(_m500RfidReader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                    communicator.Stop();
                    communicator.Dispose();
                }
                else
                {
                    m500ReaderToolStripMenuItem.Checked = true;
                    WriteLog(_m500RfidReader, SR.GetResource("开启M500读卡器成功！"));
                }
            };
            backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// M500 readings are logged and then forwarded as RfidReader data; no direct sign-in is
        /// made here.
        /// </summary>
        private void _m500RfidReader_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            WriteLog(_m500RfidReader, SR.GetResource("接收到M500读卡器读卡数据：") + e.RecivedDataString);
            QDServiceHelper.ExternalDeviceReadData(SignIn.Framework.Constants.DeviceType.RfidReader, e.RecivedDataString);
        }

        /// <summary>
        /// Toggles the RFID channel reader; starting goes through InitRfidChannelReader with the
        /// 115200 dialog.
        /// </summary>
        private void rfIdChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!rfIdChannelToolStripMenuItem.Checked || _channelReader == null)
            {
                var frm = new FrmConfigComCommunicator(115200);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitRfidChannelReader(frm.Communicator);
                }
            }
            else if (MessageBox.Show(this, SR.GetResource("确定要停止RFID闸机通道的监控吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Stopping here does not send an offline status. Among the channel paths, only the
                // Gxxx stop calls ExternalDeviceStatusChanged with false for this type.
                _deviceManager.UnRegistDevice(_channelReader);
                rfIdChannelToolStripMenuItem.Checked = false;
                WriteLog(_channelReader, SR.GetResource("关闭RFID闸机通道读卡器成功！"));
            }
        }

        /// <summary>
        /// Opens the RFID channel reader with the one-second retry loop. On success it checks the
        /// menu item and reports the channel type online.
        /// </summary>
        private void InitRfidChannelReader(ComCommunicator communicator)
        {
            _channelReader = new RFIdChannelReader(communicator);
            var backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception ex = null;
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试打开端口..."), times));
                        _channelReader.StartMonitor();
                        _deviceManager.RegistDevice(_channelReader, true);
                        opened = true;
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                    if (!opened)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!opened && ex != null)
                {
                    args.Result = ex;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
            {
                if (args.UserState != null)
                {
                    WriteLog(_channelReader, args.UserState.ToString());
                }
            };
            backWorker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Result != null && args.Result is Exception)
                {
                    WriteLog(_channelReader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                }
                else
                {
                    rfIdChannelToolStripMenuItem.Checked = true;
                    WriteLog(_channelReader, SR.GetResource("开启RFID闸机通道读卡器成功！"));
                    // The service is told that the RFID channel is online only after the port has
                    // opened.
                    QDServiceHelper.ExternalDeviceStatusChanged(SignIn.Framework.Constants.DeviceType.RfidChannelReader, true);
                }
            };
            backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Channel readings are forwarded under the RfidChannelReader type, the same type the Gxxx
        /// gates report their status under.
        /// </summary>
        private void _channelReader_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            WriteLog(_channelReader, SR.GetResource("接收到RFID闸机通道读卡数据：") + e.RecivedDataString);
            QDServiceHelper.ExternalDeviceReadData(SignIn.Framework.Constants.DeviceType.RfidChannelReader, e.RecivedDataString);
        }

        #region AeGxxxRfidChannelReader

        private void aeGxxxChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            var reader = menuItem.Tag as AeGxxxRfidChannelReader;
            // An item without a reader in Tag is the "--新增--" entry, which adds a gate. Items
            // added later carry their reader in Tag and stop that gate.
            if (reader == null)
            {
                // The dialog supplies every constructor argument, including the choice between a
                // serial communicator and an ip and port.
                var frm = new FrmConfigAeGxxxChannelCommunicator();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitAeGxxxChannelReader(frm.ReaderType, frm.Communicator, frm.IpAdress, frm.Port, frm.CheckDirectionIn, frm.CheckDirectionOut, frm.CheckDirectionNone, frm.ActiveDuration, frm.InactiveDuration, frm.ReaderName);
                }
                return;
            }

            if (MessageBox.Show(this, string.Format(SR.GetResource("确定要停止通道【{0}】的监控吗？"), menuItem.Text), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    var backWorker = new BackgroundWorker();
                    // Unregistering and the service call run on a worker. The menu item is removed
                    // in RunWorkerCompleted, which runs after DoWork whether or not DoWork threw.
                    backWorker.DoWork += (s, args) =>
                    {
                        // SafeUnRegistDevice is used here and for the Renos and roller gates,
                        // where several readers can exist at once; the single-instance readers use
                        // UnRegistDevice.
                        _deviceManager.SafeUnRegistDevice(reader);
                        // The handler is detached after unregistering, so no further sign-ins or
                        // light commands come from this reader.
                        reader.DataRecived -= _aeGxxxRfidChannelReader_DataRecived;
                        QDServiceHelper.ExternalDeviceStatusChanged(SignIn.Framework.Constants.DeviceType.RfidChannelReader, false);
                        WriteLog(reader, string.Format(SR.GetResource("关闭Gxxx系列无障碍闸机【{0}】成功！"), menuItem.Text));
                    };
                    backWorker.RunWorkerCompleted += (s, args) =>
                    {
                        menuItem.Checked = false;
                        // Once the item is removed, its Tag was the form's only reference to this
                        // reader.
                        aeGxxxChannelToolStripMenuItem.DropDownItems.Remove(menuItem);
                    };
                    backWorker.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    // This catch only sees exceptions from creating or starting the worker. One
                    // thrown in DoWork is captured by the worker, and RunWorkerCompleted still
                    // removes the item.
                    WriteLog(reader, SR.GetResource("关闭Gxxx系列无障碍闸机出错！"), ex);
                }
            }
        }

        /// <summary>
        /// Builds a Gxxx channel reader for serial or network use and registers it on a worker with
        /// up to five attempts. On success it adds a checked menu item tagged with the reader. By
        /// default all three directions are checked, with an active duration of 2 and an inactive
        /// duration of 1.
        /// </summary>
        private void InitAeGxxxChannelReader(string rdType, ComCommunicator communicator, string ip, string port, bool checkDirectionIn = true, bool checkDirectionOut = true, bool checkDirectionNone = true, int activeDuration = 2, int inactiveDuration = 1, string deviceName = "")
        {
            AeGxxxRfidChannelReader reader;
            // With no communicator, the reader connects over the network to ip and port. Otherwise
            // it uses the serial communicator.
            if (communicator == null)
            {
                reader = new AeGxxxRfidChannelReader(rdType, ip, port, checkDirectionIn, checkDirectionOut, checkDirectionNone, activeDuration, inactiveDuration, deviceName);
            }
            else
            {
                reader = new AeGxxxRfidChannelReader(rdType, communicator, checkDirectionIn, checkDirectionOut, checkDirectionNone, activeDuration, inactiveDuration, deviceName);
            }
            // The handler is removed before it is added, so the reader never has it attached
            // twice.
            reader.DataRecived -= _aeGxxxRfidChannelReader_DataRecived;
            reader.DataRecived += _aeGxxxRfidChannelReader_DataRecived;
            var backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception exc = null;
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试连接设备..."), times));
                        // Unlike the serial readers, StartMonitor is not called here, and the
                        // device is registered with false.
                        _deviceManager.RegistDevice(reader, false);
                        opened = true;
                    }
                    catch (Exception ex)
                    {
                        exc = ex;
                    }
                    if (!opened)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!opened && exc != null)
                {
                    args.Result = exc;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
            {
                if (args.UserState != null)
                {
                    WriteLog(reader, args.UserState.ToString());
                }
            };
            backWorker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Result != null && args.Result is Exception)
                {
                    WriteLog(reader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                }
                else
                {
                    // The menu text is deviceName when one is given. Otherwise it is "ip:port" for
                    // network gates or the serial port name.
                    var itemText = string.IsNullOrEmpty(deviceName)
                        ? (communicator == null ? string.Format("{0}:{1}", ip, port) : communicator.PortName)
                        : deviceName;
                    var menuItem = new ToolStripMenuItem(itemText, null, aeGxxxChannelToolStripMenuItem_Click)
                    {
                        Checked = true,
                        Tag = reader
                    };
                    aeGxxxChannelToolStripMenuItem.DropDownItems.Add(menuItem);
                    WriteLog(reader, SR.GetResource("开启Gxxx无障碍闸机成功！"));
                    // Every gate added reports the single RfidChannelReader type online, and
                    // stopping any one gate reports that whole type offline, even while other
                    // gates are still open.
                    QDServiceHelper.ExternalDeviceStatusChanged(SignIn.Framework.Constants.DeviceType.RfidChannelReader, true);
                }
            };
            // The reader is passed as the worker argument, but DoWork uses the captured variable,
            // not args.Argument.
            backWorker.RunWorkerAsync(reader);
        }

        /// <summary>
        /// Signs in each Gxxx record with its direction, records a status log, then lights the gate
        /// green or red from the result.
        /// </summary>
        private void _aeGxxxRfidChannelReader_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            var theReader = (AeGxxxRfidChannelReader)sender;
            var isSuccess = false;
            var log = "";
            // Readings that are not a DirectionRecordData are ignored: no sign-in, no light and no
            // log.
            var recordData = e.RecivedData as DirectionRecordData;
            if (recordData != null)
            {
                try
                {
                    // The direction must be exactly "In" or "Out". Any other value, including a
                    // different letter case, signs in with no direction.
                    var result = QDServiceHelper.SignInWithCode(0, 0, recordData.RecordId, "",
                        recordData.Direction == "In"
                            ? SignInDirection.InDirection
                            : (recordData.Direction == "Out" ? SignInDirection.OutDirection : SignInDirection.NoDirection),
                        false, theReader.DeviceName);
                    isSuccess = result.LogId > 0;
                    // Placeholder {3} is the record's Source and {0} its RecordId, so the log line
                    // shows both the raw frame and the card number.
                    log = string.Format(SR.GetResource("Gxxx无障碍闸机接收数据[{3}]签到，签到号码：[{0}]，签到结果：[{1}]，签到返回信息：{2}"),
                        recordData.RecordId,
                        isSuccess ? SR.GetResource("成功") : SR.GetResource("失败"),
                        result.Message,
                        recordData.Source);
                    WriteLog(theReader, log);

                    // The active spot is refreshed from the sign-in result first, so the fallback
                    // below fills in the spot that was just confirmed.
                    RefreshActivedSpot(result.SpotId);
                    // An EventId of 0 from the service is replaced with the active spot's event
                    // and spot, so the status log carries them.
                    if (result.EventId == 0 && _activedSpot != null)
                    {
                        result.EventId = _activedSpot.EventId;
                        result.SpotId = _activedSpot.SpotId;
                    }

                    // The status log is built with an empty error and no exception; Record then
                    // fills any EventId or SpotId that is still zero or less.
                    var statusLog = ExternalDeviceStatusLogRecorder.CreateNewSignInLog(theReader, recordData, result, "", null);
                    Record(statusLog);
                }
                catch (Exception ex)
                {
                    // After a service exception no sign-in status log is built. Only WriteLog
                    // runs, and with recordLog left true it records a plain log that carries the
                    // exception.
                    log = string.Format(SR.GetResource("Gxxx无障碍闸机进行签到，签到号码：[{0}]，签到结果：[错误]，异常：{1}"), recordData.RecordId, ex.Message);
                    WriteLog(theReader, log, ex);
                }

                // Lighting is done in its own try block, so a failed or throwing sign-in still
                // lights the gate. If the service threw, isSuccess stays false and the red path
                // runs.
                try
                {
                    if (isSuccess)
                    {
                        theReader.LightGreen();
                    }
                    else
                    {
                        // After a failed sign-in, the light is red only if the reader checks that
                        // direction. The refusal is logged to the not-allowed log in every case.
                        if (theReader.IsNeedCheck(recordData.Direction))
                        {
                            theReader.LightRed();
                        }
                        Logger.WriteNotAllowLog(recordData.RecordId, recordData.Direction);
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(theReader, SR.GetResource("通知Gxxx无障碍闸机亮灯失败！"), ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// 刷新当前签到点
        /// </summary>
        /// <param name="newSpotId">新的签到点ID</param>
        private void RefreshActivedSpot(long newSpotId = 0)
        {
            try
            {
                // The spot is fetched when none is cached, or when a positive id differs from the
                // cached one. An id of 0 never replaces a cached spot. If the fetch fails, the
                // previous spot is kept.
                if (_activedSpot == null || (newSpotId > 0 && _activedSpot.SpotId != newSpotId))
                {
                    // For example, with spot 7 cached, a result SpotId of 9 fetches spot 9, while
                    // 0 or 7 keeps spot 7. The constructor's first call passes 0.
                    _activedSpot = QDServiceHelper.GetActivedSpot(newSpotId);
                }
            }
            catch (Exception ex)
            {
                WriteLog(null, SR.GetResource("刷新签到点数据失败"), ex);
            }
        }

        /// <summary>
        /// Builds a plain status log for a reader and a message, then sends it through the same id
        /// fill-in step as the sign-in logs.
        /// </summary>
        public void Record(AbstrctExternalReader reader, string message, Exception exception = null)
        {
            var log = ExternalDeviceStatusLogRecorder.CreateNewLog(reader, message, exception);
            Record(log);
        }

        private void Record(ExternalDeviceStatusLog log)
        {
            // An EventId or SpotId of zero or less is filled from the current event and the active
            // spot. If neither is known, the log is recorded as it is.
            if (log.EventId <= 0 && _currentEvent != null)
            {
                log.EventId = _currentEvent.EventId;
            }
            if (log.SpotId <= 0 && _activedSpot != null)
            {
                log.SpotId = _activedSpot.SpotId;
            }
            // Record is reached from both the UI thread and BackgroundWorker threads, for example
            // from the LL268 sign-in worker.
            ExternalDeviceStatusLogRecorder.DefaultRecorder.Record(log);
        }

        #region NedapRenosRfidReader

        /// <summary>
        /// Unlike the Gxxx path, the Renos reader is started with StartMonitor and registered with
        /// true. Its menu item text falls back to the reader's URI when no name is given.
        /// </summary>
        private void InitNedapRenosRfidReader(string uri, string deviceName)
        {
            var reader = new NedapRenosRfidReader(uri);
            var backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception exc = null;
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试打开端口..."), times));
                        reader.StartMonitor();
                        _deviceManager.RegistDevice(reader, true);
                        opened = true;
                        //两种情况，如果Connect成功，则设备状态变化时会发送连接成功的提示。如果连接失败，则这里会向上抛出异常，信息会提示给用户
                    }
                    catch (Exception ex)
                    {
                        exc = ex;
                    }
                    if (!opened)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!opened && exc != null)
                {
                    args.Result = exc;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
            {
                if (args.UserState != null)
                {
                    WriteLog(reader, args.UserState.ToString());
                }
            };
            backWorker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Result != null && args.Result is Exception)
                {
                    WriteLog(reader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                }
                else
                {
                    var menuItem = new ToolStripMenuItem(string.IsNullOrEmpty(deviceName) ? reader.URI : deviceName, null, AddNewRenosReaderToolStripMenuItem_Click)
                    {
                        Checked = true,
                        Tag = reader
                    };
                    openRenosToolStripMenuItem.DropDownItems.Add(menuItem);
                    WriteLog(reader, SR.GetResource("开启Renos吸顶式RFID通道成功！"));
                }
            };
            backWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Tag decides between adding and stopping, as in the Gxxx handler. Adding asks for an
        /// address through FrmConfigIpAddress and passes it to the reader as its URI.
        /// </summary>
        private void AddNewRenosReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            var reader = menuItem.Tag as NedapRenosRfidReader;
            if (reader == null)
            {
                var frm = new FrmConfigIpAddress();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitNedapRenosRfidReader(frm.IpAdress, frm.ReaderName);
                }
                return;
            }

            if (MessageBox.Show(this, string.Format(SR.GetResource("确定要停止通道【{0}】的监控吗？"), menuItem.Text), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Monitoring is stopped before the reader is unregistered from the device manager.
                reader.StopMonitor();
                menuItem.Checked = false;
                openRenosToolStripMenuItem.DropDownItems.Remove(menuItem);
                _deviceManager.SafeUnRegistDevice(reader);
                WriteLog(reader, string.Format(SR.GetResource("关闭Renos吸顶式RFID通道【{0}】成功！"), menuItem.Text));
            }
        }

        #endregion

        private void addNewRollerGateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            var reader = menuItem.Tag as RollerGateTcpReader;
            if (reader == null)
            {
                var frm = new FrmConfigRollerGateReaderCommunicator();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        InitNewRollerGateReader(frm.ReaderName, frm.LocalIpAdress, frm.LocalPort, frm.ReaderIp, frm.ReaderPort);
                    }
                    catch (Exception ex)
                    {
                        WriteLog(null, SR.GetResource("打开端口失败：") + ex.Message);
                    }
                }
                return;
            }
            if (MessageBox.Show(this, string.Format(SR.GetResource("确定要停止滚轴闸机【{0}】的监控吗？"), menuItem.Text), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                reader.StopMonitor();
                menuItem.Checked = false;
                rollerGateToolStripMenuItem.DropDownItems.Remove(menuItem);
                _deviceManager.SafeUnRegistDevice(reader);
                // Stopping any roller gate reports the whole RollerGateReader type offline, even
                // if other roller gates are still open.
                QDServiceHelper.ExternalDeviceStatusChanged(SignIn.Framework.Constants.DeviceType.RollerGateReader, false);
                WriteLog(reader, string.Format(SR.GetResource("关闭滚轴闸机【{0}】成功！"), menuItem.Text));
            }
        }

        private void InitNewRollerGateReader(string deviceName, string localIp, int localPort, string readerIp, int readerPort)
        {
            // IPAddress.Parse throws on malformed input, and the TcpClient constructor throws if
            // the local endpoint cannot be bound. Both happen before the worker starts, and
            // the click handler catches and logs them.
            var localEndpoint = new IPEndPoint(IPAddress.Parse(localIp), localPort);
            var readerConfig = new RollerGateConfig()
            {
                ServerEndPoint = new IPEndPoint(IPAddress.Parse(readerIp), readerPort)
            };
            var tcpClient = new TcpClient(localEndpoint);
            var rollerGateReader = new RollerGateTcpReader(tcpClient, readerConfig);
            rollerGateReader.DataRecived -= rollerGateReader_DataRecived;
            rollerGateReader.DataRecived += rollerGateReader_DataRecived;
            var backWorker = new BackgroundWorker()
            {
                WorkerReportsProgress = true
            };
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception exc = null;
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试连接设备..."), times));
                        rollerGateReader.StartMonitor();
                        // The roller gate is started with StartMonitor like the serial readers,
                        // but registered with false like the Gxxx gates.
                        _deviceManager.RegistDevice(rollerGateReader, false);
                        opened = true;
                        //两种情况，如果Connect成功，则设备状态变化时会发送连接成功的提示。如果连接失败，则这里会向上抛出异常，信息会提示给用户
                    }
                    catch (Exception ex)
                    {
                        exc = ex;
                    }
                    if (!opened)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!opened && exc != null)
                {
                    args.Result = exc;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
            {
                if (args.UserState != null)
                {
                    WriteLog(rollerGateReader, args.UserState.ToString());
                }
            };
            backWorker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Result != null && args.Result is Exception)
                {
                    WriteLog(rollerGateReader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                }
                else
                {
                    var menuItem = new ToolStripMenuItem(string.IsNullOrEmpty(deviceName) ? string.Format("{0}:{1}", readerIp, readerPort) : deviceName, null, addNewRollerGateToolStripMenuItem_Click)
                    {
                        Checked = true,
                        Tag = rollerGateReader
                    };
                    rollerGateToolStripMenuItem.DropDownItems.Add(menuItem);
                    WriteLog(rollerGateReader, SR.GetResource("开启滚轴闸机成功！"));
                    QDServiceHelper.ExternalDeviceStatusChanged(SignIn.Framework.Constants.DeviceType.RollerGateReader, true);
                }
            };
            backWorker.RunWorkerAsync(rollerGateReader);
        }

        /// <summary>
        /// Handles a RecivedTcpMessageData from a roller gate. It signs in the card with the
        /// frame's direction, stores the result in AllowOpenDoor on the message, and records a
        /// status log built from that message.
        /// </summary>
        private void rollerGateReader_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            var theReader = (RollerGateTcpReader)sender;
            //发送签到数据
            var isSuccess = false;
            var log = "";
            // Other data types are ignored; the event's text form is used only in the error
            // message.
            var recivedMessageData = e.RecivedData as RecivedTcpMessageData;
            if (recivedMessageData != null)
            {
                try
                {
                    var result = QDServiceHelper.SignInWithCode(0, 0, recivedMessageData.CardNoString, "",
                        recivedMessageData.Direction == "In"
                            ? SignInDirection.InDirection
                            : (recivedMessageData.Direction == "Out" ? SignInDirection.OutDirection : SignInDirection.NoDirection),
                        false, theReader.DeviceName);
                    isSuccess = result.LogId > 0;
                    // AllowOpenDoor is set on the received message before it is serialized, so the
                    // log line records the decision.
                    recivedMessageData.AllowOpenDoor = isSuccess;
                    // The log shows CardNo, while the sign-in used CardNoString; both are read
                    // from the same message.
                    log = string.Format(SR.GetResource("滚轴闸机接收到数据[{3}]进行签到，签到号码：[{0}]，签到结果：[{1}]，签到返回信息：{2}"),
                        recivedMessageData.CardNo,
                        isSuccess ? SR.GetResource("成功") : SR.GetResource("失败"),
                        result.Message,
                        JsonConvert.SerializeObject(recivedMessageData));
                    // The status log is recorded separately below, so WriteLog is told not to
                    // record this line as well.
                    WriteLog(theReader, log, null, false);

                    RefreshActivedSpot(result.SpotId);
                    if (result.EventId == 0 && _activedSpot != null)
                    {
                        result.EventId = _activedSpot.EventId;
                        result.SpotId = _activedSpot.SpotId;
                    }

                    // The message itself, with AllowOpenDoor already set, is passed to
                    // CreateNewSignInLog as the record data.
                    var statusLog = ExternalDeviceStatusLogRecorder.CreateNewSignInLog(theReader, recivedMessageData, result, "", null);
                    Record(statusLog);
                }
                catch (Exception ex)
                {
                    // On error the event's text form names the card, the exception is written
                    // through WriteLog with recordLog false, and no status log is recorded.
                    log = string.Format(SR.GetResource("滚轴闸机进行签到，签到号码：[{0}]，签到结果：[错误]，异常：{1}"), e.RecivedDataString, ex.Message);
                    WriteLog(theReader, log, ex, false);
                }
            }
        }

        /// <summary>
        /// Toggles the ShuChen gate. Opening goes through OpenReader, which checks
        /// wingGateToolStripMenuItem only on success.
        /// </summary>
        private void wingGateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!wingGateToolStripMenuItem.Checked || _shuchenWingGateReader == null)
                {
                    var frm = new FrmConfigComCommunicator(115200);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        var communicator = frm.Communicator;
                        InitShuChenWingGateReader(communicator);
                    }
                }
                else if (MessageBox.Show(this, SR.GetResource("确定要停止舒臣翼门闸机监控吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    _deviceManager.UnRegistDevice(_shuchenWingGateReader);
                    wingGateToolStripMenuItem.Checked = false;
                    WriteLog(_shuchenWingGateReader, SR.GetResource("关闭舒臣翼门闸机监控成功！"));
                }
            }
            catch (Exception ex)
            {
                WriteLog(_shuchenWingGateReader, (wingGateToolStripMenuItem.Checked ? SR.GetResource("关闭") : SR.GetResource("开启")) + SR.GetResource("舒臣翼门闸机监控失败：") + ex);
            }
        }

        private void InitShuChenWingGateReader(ComCommunicator communicator)
        {
            _shuchenWingGateReader = new ShuChenWingGateReader(communicator);
            OpenReader(_shuchenWingGateReader, wingGateToolStripMenuItem);
        }

        private void wingGate268ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The LL268 window is reused unless it is missing or disposed. A new window gets its
            // handlers attached once, at creation.
            if (_frm268WingGateReaderMonitor == null || _frm268WingGateReaderMonitor.Disposing || _frm268WingGateReaderMonitor.IsDisposed)
            {
                _frm268WingGateReaderMonitor = new Frm268WingGateReaderMonitor();
                // LL268 state changes go through the same handler as the device manager, so they
                // are reported to the service the same way.
                _frm268WingGateReaderMonitor.ReaderStateChanged += _deviceManager_OnExternalDeviceStateChanged;
                _frm268WingGateReaderMonitor.RecivedReaderData += _frm268WingGateReaderMonitor_RecivedReaderData;
            }
            // Show is called for both a new and a reused window, so a second click shows the
            // existing monitor again without attaching its handlers twice.
            _frm268WingGateReaderMonitor.Show();
        }

        private void _frm268WingGateReaderMonitor_RecivedReaderData(object sender, RecivedExternalDataEventArgs e)
        {
            // The sender is cast with as, so readings from any other sender are dropped without a
            // log.
            var reader = sender as LL268WingGateReader;
            if (reader != null)
            {
                var backWorker = new BackgroundWorker();
                // Sign-in runs on a worker so the monitor callback is not blocked by the service
                // call.
                backWorker.DoWork += (o, args) =>
                {
                    var isSuccess = false;
                    var log = "";
                    var relayInfo = e.RecivedData as RelayRecordData;
                    if (relayInfo != null)
                    {
                        try
                        {
                            // Same exact-match rule as the Gxxx and roller gate handlers: "In",
                            // "Out", and no direction for anything else.
                            var direction = (relayInfo.Direction == "In"
                                ? SignInDirection.InDirection
                                : (relayInfo.Direction == "Out" ? SignInDirection.OutDirection : SignInDirection.NoDirection));
                            var result = QDServiceHelper.SignInWithCode(0, 0, relayInfo.RecordId, "", direction,
                                false, reader.DeviceName);
                            isSuccess = result.LogId > 0;
                            log = string.Format(SR.GetResource("LL268翼门闸机接收到数据[{3}]进行签到，签到号码：[{0}]，签到结果：[{1}]，签到返回信息：{2}"),
                                relayInfo.RecordId, isSuccess ? SR.GetResource("成功") : SR.GetResource("失败"), result.Message, JsonConvert.SerializeObject(relayInfo));
                            WriteLog(reader, log, null, false);

                            RefreshActivedSpot(result.SpotId);
                            if (result.EventId == 0 && _activedSpot != null)
                            {
                                result.EventId = _activedSpot.EventId;
                                result.SpotId = _activedSpot.SpotId;
                            }

                            var statusLog = ExternalDeviceStatusLogRecorder.CreateNewSignInLog(reader, relayInfo, result, "", null);
                            Record(statusLog);
                        }
                        catch (Exception ex)
                        {
                            log = string.Format(SR.GetResource("LL268翼门闸机进行签到，签到号码：[{0}]，签到结果：[错误]，异常：{1}"), e.RecivedDataString, ex.Message);
                            WriteLog(reader, log, ex, false);
                        }
                    }
                    // The door is opened only after a successful sign-in, and only at the relay
                    // index that delivered the record. A reading that is not a RelayRecordData
                    // never opens anything.
                    if (isSuccess)
                    {
                        // isSuccess can only become true inside the relayInfo != null branch, so
                        // relayInfo is never null here. The call to the monitor is routed through
                        // UiHelper.SafeRunMethod on this form.
                        UiHelper.SafeRunMethod(this, () =>
                        {
                            _frm268WingGateReaderMonitor.OpenDoor(reader, relayInfo.RelayIndex);
                        });
                    }
                };
                backWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The SanTi gate uses 19200 instead of 115200; otherwise it follows the same toggle as the
        /// ShuChen gate through OpenReader.
        /// </summary>
        private void santiRfIdChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!santiRfIdChannelToolStripMenuItem.Checked || _santiWingGateReader == null)
                {
                    // 三体翼门闸机波特率19200
                    var frm = new FrmConfigComCommunicator(19200);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        var communicator = frm.Communicator;
                        InitSanTiWingGateReader(communicator);
                    }
                }
                else if (MessageBox.Show(this, SR.GetResource("确定要停止三体翼门闸机监控吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    _deviceManager.UnRegistDevice(_santiWingGateReader);
                    santiRfIdChannelToolStripMenuItem.Checked = false;
                    WriteLog(_santiWingGateReader, SR.GetResource("关闭三体翼门闸机监控成功！"));
                }
            }
            catch (Exception ex)
            {
                WriteLog(_santiWingGateReader, (santiRfIdChannelToolStripMenuItem.Checked ? SR.GetResource("关闭") : SR.GetResource("开启")) + SR.GetResource("三体翼门闸机监控失败：") + ex);
            }
        }

        private void OpenReader(AbstrctExternalReader reader, ToolStripMenuItem menuItem)
        {
            var backWorker = new BackgroundWorker();
            backWorker.WorkerReportsProgress = true;
            // This is the shared open routine for serial readers: five attempts with no pause,
            // then a logged failure in RunWorkerCompleted.
            backWorker.DoWork += (o, args) =>
            {
                var times = 0;
                var opened = false;
                Exception ex = null;
                while (!opened && times < 5)
                {
                    times++;
                    try
                    {
                        // The progress text includes reader.DeviceName, so each attempt logged
                        // names the reader being opened.
                        backWorker.ReportProgress(0, string.Format(SR.GetResource("第[{0}]次尝试打开{1}监控端口..."), times, reader.DeviceName));
                        reader.StartMonitor();
                        _deviceManager.RegistDevice(reader, true);
                        opened = true;
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                }

                if (!opened && ex != null)
                {
                    args.Result = ex;
                }
            };
            backWorker.ProgressChanged += (o, args) =>
            {
                if (args.UserState != null)
                {
                    WriteLog(reader, args.UserState.ToString());
                }
            };
            backWorker.RunWorkerCompleted += (o, args) =>
            {
                if (args.Result != null && args.Result is Exception)
                {
                    WriteLog(reader, SR.GetResource("打开端口失败：") + ((Exception)args.Result).Message);
                    return;
                }

                menuItem.Checked = true;
                WriteLog(reader, string.Format(SR.GetResource("开启{0}监控成功！"), reader.DeviceName));
            };
            backWorker.RunWorkerAsync();
        }

        private void InitSanTiWingGateReader(ComCommunicator communicator)
        {
            _santiWingGateReader = new SanTiWingGateReader(communicator);
            OpenReader(_santiWingGateReader, santiRfIdChannelToolStripMenuItem);
        }

        private void btnOpenIn_Click(object sender, EventArgs e)
        {
            // Manual open buttons act on every wing gate that is present, and pass an empty uuid.
            if (_shuchenWingGateReader != null)
            {
                _shuchenWingGateReader.OpenInDoor("");
            }
            if (_santiWingGateReader != null)
            {
                _santiWingGateReader.OpenInDoor("");
            }
        }

        /// <summary>
        /// btnOpenOut, like btnOpenIn, is created with Visible false, so these commands run only
        /// once the buttons are shown.
        /// </summary>
        private void btnOpenOut_Click(object sender, EventArgs e)
        {
            if (_shuchenWingGateReader != null)
            {
                _shuchenWingGateReader.OpenOutDoor("");
            }
            if (_santiWingGateReader != null)
            {
                _santiWingGateReader.OpenOutDoor("");
            }
        }

        /// <summary>
        /// The test box and button are also created hidden; the sign-in runs on a worker so the UI
        /// thread never waits for the service.
        /// </summary>
        private void btnTestSignIn_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbTestRecordId.Text))
            {
                // The text is trimmed only after the emptiness check, so whitespace-only input is
                // sent as an empty record id.
                var recordId = tbTestRecordId.Text.Trim();
                var backWorker = new BackgroundWorker();
                backWorker.DoWork += (s, args) =>
                {
                    string msg = "";
                    Exception ex = null;
                    try
                    {
                        // Test sign-ins always use InDirection. If the service throws, msg stays
                        // empty and the exception text is shown instead.
                        var result = QDServiceHelper.SignInWithCode(0, 0, recordId, "", SignInDirection.InDirection, false, SR.GetResource("外接设备测试签到"));
                        var signedIn = result.LogId > 0;
                        msg = string.Format(SR.GetResource("测试数据[{3}]进行签到，签到号码：[{0}]，签到结果：[{1}]，签到返回信息：{2}"), recordId, signedIn ? SR.GetResource("成功") : SR.GetResource("失败"), result.Message, recordId);
                    }
                    catch (Exception ex0)
                    {
                        ex = ex0;
                    }
                    if (!IsDisposed)
                    {
                        UiHelper.SafeRunMethod(this, () =>
                        {
                            tbLog.AppendText(msg + "\n");
                            if (ex != null)
                            {
                                tbLog.AppendText(ex + "\n");
                            }
                            tbLog.ScrollToCaret();
                        });
                    }
                };
                backWorker.RunWorkerCompleted += (s, args) =>
                {
                    // Re-enabling happens in RunWorkerCompleted, which runs even if DoWork threw,
                    // so the button is not left disabled.
                    btnTestSignIn.Enabled = true;
                };
                // The button stays disabled until the worker completes, so test sign-ins never
                // overlap.
                btnTestSignIn.Enabled = false;
                backWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Public entry that opens a wing gate's in-door for a uuid and reports the outcome through
        /// its return value and errMessage. An empty ip means any gate, and a non-blank ip selects
        /// that LL268 gate on the monitor.
        /// </summary>
        public bool TryOpen268WingGateReaderByIp(string ip, string uuid, out string errMessage)
        {
            errMessage = "";
            try
            {
                // A non-blank ip is accepted only while the LL268 monitor exists and is active.
                if (!string.IsNullOrWhiteSpace(ip))
                {
                    if (_frm268WingGateReaderMonitor == null || _frm268WingGateReaderMonitor.IsDisposed || !_frm268WingGateReaderMonitor.MonitorIsActived)
                    {
                        errMessage = "LL268翼门闸机监控器未启动！";
                        return false;
                    }
                }
                IDoorDevice reader = null;
                // With no ip, the SanTi gate takes priority and the first LL268 reader is the
                // fallback. A whitespace-only ip skips the monitor check above but still takes the
                // else branch.
                if (string.IsNullOrEmpty(ip))
                {
                    reader = _santiWingGateReader;
                    if (reader == null && _frm268WingGateReaderMonitor != null)
                    {
                        reader = _frm268WingGateReaderMonitor.GetFirstGateReader();
                    }
                    if (reader == null)
                    {
                        errMessage = SR.GetResource("没有连接任何翼门闸机！");
                        return false;
                    }
                }
                else
                {
                    reader = _frm268WingGateReaderMonitor.GetWingGateReader(ip);
                    if (reader == null)
                    {
                        errMessage = SR.GetResource("无效的翼门闸机IP，或者此闸机已断开连接！");
                        return false;
                    }
                }
                // Only the in-door is opened on this path, and the uuid is passed through
                // unchanged.
                var returnCode = reader.OpenInDoor(uuid);
                // The door call returns 0 on success. Any other value is reported to the caller
                // with that code.
                if (returnCode != 0)
                {
                    errMessage = SR.GetResource("开门失败，返回码：") + returnCode.ToString();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including one from OpenInDoor, become a false result carrying the
                // exception message, so callers get an answer instead of an exception.
                errMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Toggles the 1356 reader directly on the UI thread. Enabling builds and registers a
        /// reader at once, without the retry worker that the serial readers use.
        /// </summary>
        private void toolStripMenuItem1356Rfid_Click(object sender, EventArgs e)
        {
            //禁用1356协议读卡器连接
            if (toolStripMenuItem1356Rfid.Checked)
            {
                if(MessageBox.Show(this, SR.GetResource("确定要断开1356协议RFID读卡器连接吗？"), SR.GetResource("提示"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // The reader is unregistered before the field is cleared, so the log line below is
                // written with a null reader.
                _deviceManager.UnRegistDevice(_rfidReader1356);
                _rfidReader1356 = null;
                toolStripMenuItem1356Rfid.Checked = false;
                WriteLog(_rfidReader1356, SR.GetResource("1356协议RFID读卡器断开！"));
            }
            else
            {
                // Each time the reader is enabled, a new instance is created and registered.
                _rfidReader1356 = new RFId1356Reader(500);
                _deviceManager.RegistDevice(_rfidReader1356, true);
                toolStripMenuItem1356Rfid.Checked = true;
                WriteLog(_rfidReader1356, SR.GetResource("1356协议RFID读卡器连接成功！"));
            }
        }

        /// <summary>
        /// Same toggle as the 1356 reader, using UhfRfidReader(1000); its confirmation text and log
        /// messages are literals rather than SR resources.
        /// </summary>
        private void toolStripMenuItemUhfRfid_Click(object sender, EventArgs e)
        {
            //禁用超高频读卡器连接
            if (toolStripMenuItemUhfRfid.Checked)
            {
                if (MessageBox.Show(this, "确定要禁用超高频读卡器连接吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                _deviceManager.UnRegistDevice(_uhfRfidReader);
                _uhfRfidReader = null;
                toolStripMenuItemUhfRfid.Checked = false;
                WriteLog(_uhfRfidReader, "超高频读卡器连接禁用成功！");
            }
            else
            {
                // A new reader is created on every enable, and the field is cleared on disable.
                _uhfRfidReader = new UhfRfidReader(1000);
                _deviceManager.RegistDevice(_uhfRfidReader, true);
                toolStripMenuItemUhfRfid.Checked = true;
                WriteLog(_uhfRfidReader, "超高频读卡器连接启用成功！");
            }
        }

        /// <summary>
        /// Same toggle again for the Inspiry QR scanner, with literal texts and a new
        /// InspiryQrcodeReader(500) on each enable.
        /// </summary>
        private void toolStripMenuItemInspiryQrcode_Click(object sender, EventArgs e)
        {
            //禁用意锐二维码扫码器连接
            if (toolStripMenuItemInspiryQrcode.Checked)
            {
                if (MessageBox.Show(this, "确定要禁用意锐二维码扫码器连接吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                _deviceManager.UnRegistDevice(_inspiryQrcodeReader);
                _inspiryQrcodeReader = null;
                toolStripMenuItemInspiryQrcode.Checked = false;
                WriteLog(_inspiryQrcodeReader, "意锐二维码扫码器连接禁用成功！");
            }
            else
            {
                // A new scanner is created on every enable, and it is registered before the menu
                // item is checked.
                _inspiryQrcodeReader = new InspiryQrcodeReader(500);
                _deviceManager.RegistDevice(_inspiryQrcodeReader, true);
                toolStripMenuItemInspiryQrcode.Checked = true;
                WriteLog(_inspiryQrcodeReader, "意锐二维码扫码器连接启用成功！");
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// components owns the NotifyIcon and the timer, so the Dispose override below releases
        /// both.
        /// </summary>
        private IContainer components;

        private NotifyIcon notifyIcon;
        private RichTextBox tbLog;
        /// <summary>
        /// The turnstile ActiveX control. It is added to Controls only on Win32NT, and all six of
        /// its callbacks are wired in InitializeComponent.
        /// </summary>
        private AxRALRIVEL.AxVELMEVAN32X axVELMEVAN32X;
        /// <summary>
        /// Written as System.Windows.Forms.Timer because System.Threading is also imported and has
        /// its own Timer.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckServer;
        private MenuStrip menuStripConfiguration;
        /// <summary>
        /// Root of the settings menu; every reader and gate toggle handled above is one of its
        /// drop-down items.
        /// </summary>
        private ToolStripMenuItem 设置ToolStripMenuItem;
        private ToolStripMenuItem MoniterBreakeMachineToolStripMenuItem;
        private ToolStripMenuItem MoniterCarpetToolStripMenuItem;
        private ToolStripMenuItem MoniterCarpetUsbReaderToolStripMenuItem;
        private ToolStripMenuItem m500ReaderToolStripMenuItem;
        private ToolStripMenuItem rfIdChannelToolStripMenuItem;
        private ToolStripMenuItem aeGxxxChannelToolStripMenuItem;
        private ToolStripMenuItem AddAeGxxxChannelItem;
        private ToolStripMenuItem openRenosToolStripMenuItem;
        private ToolStripMenuItem AddNewRenosReaderToolStripMenuItem;
        private ToolStripMenuItem rollerGateToolStripMenuItem;
        private ToolStripMenuItem wingGateToolStripMenuItem;
        private ToolStripMenuItem addNewRollerGateToolStripMenuItem;
        private ToolStripMenuItem addNewWingGateToolStripMenuItem;
        private Button btnOpenIn;
        private Button btnOpenOut;
        private ToolStripMenuItem wingGate268ToolStripMenuItem;
        private ToolStripMenuItem startOrStop268WingGateMonitorToolStripMenuItem;
        private Button btnTestSignIn;
        private TextBox tbTestRecordId;
        private ToolStripMenuItem santiRfIdChannelToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1356Rfid;
        private ToolStripMenuItem toolStripMenuItemUhfRfid;
        private ToolStripMenuItem toolStripMenuItemInspiryQrcode;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; the readers and the device manager
            // are not disposed by this method.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, menus, tray icon and timer, and wires every handler. Most texts go
        /// through SR.GetResource, with AccessibleName keeping the Chinese source text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.tbLog = new System.Windows.Forms.RichTextBox();
            this.axVELMEVAN32X = new AxRALRIVEL.AxVELMEVAN32X();
            this.timerCheckServer = new System.Windows.Forms.Timer(this.components);
            this.menuStripConfiguration = new System.Windows.Forms.MenuStrip();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoniterBreakeMachineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoniterCarpetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoniterCarpetUsbReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m500ReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1356Rfid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUhfRfid = new System.Windows.Forms.ToolStripMenuItem();
            this.rfIdChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInspiryQrcode = new System.Windows.Forms.ToolStripMenuItem();
            this.aeGxxxChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddAeGxxxChannelItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRenosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddNewRenosReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rollerGateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewRollerGateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wingGateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewWingGateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wingGate268ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startOrStop268WingGateMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.santiRfIdChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenIn = new System.Windows.Forms.Button();
            this.btnOpenOut = new System.Windows.Forms.Button();
            this.btnTestSignIn = new System.Windows.Forms.Button();
            this.tbTestRecordId = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.axVELMEVAN32X)).BeginInit();
            this.menuStripConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = SR.GetResource("31签到程序外接设备管理器正在后台运行");
            this.notifyIcon.BalloonTipTitle = SR.GetResource("31签到提示");
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = SR.GetResource("31签到程序外接设备管理器");
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // tbLog
            // 
            this.tbLog.Location = new System.Drawing.Point(9, 52);
            this.tbLog.Name = "tbLog";
            this.tbLog.Size = new System.Drawing.Size(766, 498);
            this.tbLog.TabIndex = 2;
            this.tbLog.Text = "";
            // 
            // axVELMEVAN32X
            // 
            this.axVELMEVAN32X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.axVELMEVAN32X.Location = new System.Drawing.Point(636, 28);
            this.axVELMEVAN32X.Name = "axVELMEVAN32X";
            this.axVELMEVAN32X.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVELMEVAN32X.OcxState")));
            this.axVELMEVAN32X.Size = new System.Drawing.Size(139, 23);
            this.axVELMEVAN32X.TabIndex = 3;
            // The turnstile ActiveX control needs COM, which only Windows has (Mono's AxHost throws on
            // Visible and on handle creation): elsewhere it is created but not shown.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                this.axVELMEVAN32X.Visible = false;
            this.axVELMEVAN32X.OnSYACSConnect += new AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEventHandler(this.axVELMEVAN32X_OnSYACSConnect);
            this.axVELMEVAN32X.OnSYACSDisConnect += new AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEventHandler(this.axVELMEVAN32X_OnSYACSDisConnect);
            this.axVELMEVAN32X.OnSYACSUpRecord += new AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEventHandler(this.axVELMEVAN32X_OnSYACSUpRecord);
            this.axVELMEVAN32X.OnSYACSUpCom += new AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEventHandler(this.axVELMEVAN32X_OnSYACSUpCom);
            this.axVELMEVAN32X.OnSYACSOtherCMD += new AxRALRIVEL.IFSYACS32XEvents_OnSYACSOtherCMDEventHandler(this.axVELMEVAN32X_OnSYACSOtherCMD);
            this.axVELMEVAN32X.OnSYACSUpSign += new AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEventHandler(this.axVELMEVAN32X_OnSYACSUpSign);
            // 
            // timerCheckServer
            // 
            this.timerCheckServer.Interval = 1000;
            this.timerCheckServer.Tick += new System.EventHandler(this.timerCheckServer_Tick);
            // 
            // menuStripConfiguration
            // 
            this.menuStripConfiguration.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设置ToolStripMenuItem});
            this.menuStripConfiguration.Location = new System.Drawing.Point(0, 0);
            this.menuStripConfiguration.Name = "menuStripConfiguration";
            this.menuStripConfiguration.Size = new System.Drawing.Size(784, 25);
            this.menuStripConfiguration.TabIndex = 5;
            this.menuStripConfiguration.Text = "menuStrip1";
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MoniterBreakeMachineToolStripMenuItem,
            this.MoniterCarpetToolStripMenuItem,
            this.MoniterCarpetUsbReaderToolStripMenuItem,
            this.m500ReaderToolStripMenuItem,
            this.toolStripMenuItem1356Rfid,
            this.toolStripMenuItemUhfRfid,
            this.rfIdChannelToolStripMenuItem,
            this.toolStripMenuItemInspiryQrcode,
            this.aeGxxxChannelToolStripMenuItem,
            this.openRenosToolStripMenuItem,
            this.rollerGateToolStripMenuItem,
            this.wingGateToolStripMenuItem,
            this.wingGate268ToolStripMenuItem,
            this.santiRfIdChannelToolStripMenuItem});
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.设置ToolStripMenuItem.Text = SR.GetResource("设置");
            this.设置ToolStripMenuItem.AccessibleName = "设置";
            // 
            // MoniterBreakeMachineToolStripMenuItem
            // 
            this.MoniterBreakeMachineToolStripMenuItem.Checked = true;
            this.MoniterBreakeMachineToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MoniterBreakeMachineToolStripMenuItem.Name = "MoniterBreakeMachineToolStripMenuItem";
            this.MoniterBreakeMachineToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.MoniterBreakeMachineToolStripMenuItem.Text = SR.GetResource("启用闸机");
            this.MoniterBreakeMachineToolStripMenuItem.AccessibleName = "启用闸机";
            this.MoniterBreakeMachineToolStripMenuItem.Visible = false;
            // 
            // MoniterCarpetToolStripMenuItem
            // 
            this.MoniterCarpetToolStripMenuItem.Name = "MoniterCarpetToolStripMenuItem";
            this.MoniterCarpetToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.MoniterCarpetToolStripMenuItem.Text = SR.GetResource("启用地毯");
            this.MoniterCarpetToolStripMenuItem.AccessibleName = "启用地毯";
            this.MoniterCarpetToolStripMenuItem.Click += new System.EventHandler(this.MoniterCarpetToolStripMenuItem_Click);
            // 
            // MoniterCarpetUsbReaderToolStripMenuItem
            // 
            this.MoniterCarpetUsbReaderToolStripMenuItem.Name = "MoniterCarpetUsbReaderToolStripMenuItem";
            this.MoniterCarpetUsbReaderToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.MoniterCarpetUsbReaderToolStripMenuItem.Text = SR.GetResource("启用地毯配套读卡器");
            this.MoniterCarpetUsbReaderToolStripMenuItem.AccessibleName = "启用地毯配套读卡器";
            this.MoniterCarpetUsbReaderToolStripMenuItem.Click += new System.EventHandler(this.MoniterCarpetUsbReaderToolStripMenuItem_Click);
            // 
            // m500ReaderToolStripMenuItem
            // 
            this.m500ReaderToolStripMenuItem.Name = "m500ReaderToolStripMenuItem";
            this.m500ReaderToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m500ReaderToolStripMenuItem.Text = SR.GetResource("M500读卡器");
            this.m500ReaderToolStripMenuItem.AccessibleName = "M500读卡器";
            this.m500ReaderToolStripMenuItem.Click += new System.EventHandler(this.m500ReaderToolStripMenuItem_Click);
            // 
            // toolStripMenuItemUhfRfid
            // 
            this.toolStripMenuItemUhfRfid.Name = "toolStripMenuItemUhfRfid";
            this.toolStripMenuItemUhfRfid.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItemUhfRfid.Text = "启用超高频读卡器";
            this.toolStripMenuItemUhfRfid.Click += new System.EventHandler(this.toolStripMenuItemUhfRfid_Click);
            // 
            // rfIdChannelToolStripMenuItem
            // 
            this.rfIdChannelToolStripMenuItem.Name = "rfIdChannelToolStripMenuItem";
            this.rfIdChannelToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.rfIdChannelToolStripMenuItem.Text = SR.GetResource("启用RFID闸机");
            this.rfIdChannelToolStripMenuItem.AccessibleName = "启用RFID闸机";
            this.rfIdChannelToolStripMenuItem.Click += new System.EventHandler(this.rfIdChannelToolStripMenuItem_Click);
            // 
            // toolStripMenuItemInspiryQrcode
            // 
            this.toolStripMenuItemInspiryQrcode.Name = "toolStripMenuItemInspiryQrcode";
            this.toolStripMenuItemInspiryQrcode.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItemInspiryQrcode.Text = "启用意锐二维码扫码器";
            this.toolStripMenuItemInspiryQrcode.Click += new System.EventHandler(this.toolStripMenuItemInspiryQrcode_Click);
            // 
            // aeGxxxChannelToolStripMenuItem
            // 
            this.aeGxxxChannelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddAeGxxxChannelItem});
            this.aeGxxxChannelToolStripMenuItem.Name = "aeGxxxChannelToolStripMenuItem";
            this.aeGxxxChannelToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.aeGxxxChannelToolStripMenuItem.Text = SR.GetResource("开启Gxxx系列无障碍通道");
            this.aeGxxxChannelToolStripMenuItem.AccessibleName = "开启Gxxx系列无障碍通道";
            // 
            // AddAeGxxxChannelItem
            // 
            this.AddAeGxxxChannelItem.Name = "AddAeGxxxChannelItem";
            this.AddAeGxxxChannelItem.Size = new System.Drawing.Size(120, 22);
            this.AddAeGxxxChannelItem.Text = SR.GetResource("--新增--");
            this.AddAeGxxxChannelItem.AccessibleName = "--新增--";
            this.AddAeGxxxChannelItem.Click += new System.EventHandler(this.aeGxxxChannelToolStripMenuItem_Click);
            // 
            // openRenosToolStripMenuItem
            // 
            this.openRenosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewRenosReaderToolStripMenuItem});
            this.openRenosToolStripMenuItem.Name = "openRenosToolStripMenuItem";
            this.openRenosToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.openRenosToolStripMenuItem.Text = "Renos吸顶式通道";
            // 
            // AddNewRenosReaderToolStripMenuItem
            // 
            this.AddNewRenosReaderToolStripMenuItem.Name = "AddNewRenosReaderToolStripMenuItem";
            this.AddNewRenosReaderToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.AddNewRenosReaderToolStripMenuItem.Text = SR.GetResource("--新增--");
            this.AddNewRenosReaderToolStripMenuItem.AccessibleName = "--新增--";
            this.AddNewRenosReaderToolStripMenuItem.Click += new System.EventHandler(this.AddNewRenosReaderToolStripMenuItem_Click);
            // 
            // rollerGateToolStripMenuItem
            // 
            this.rollerGateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewRollerGateToolStripMenuItem});
            this.rollerGateToolStripMenuItem.Name = "rollerGateToolStripMenuItem";
            this.rollerGateToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.rollerGateToolStripMenuItem.Text = SR.GetResource("滚轴闸机");
            this.rollerGateToolStripMenuItem.AccessibleName = "滚轴闸机";
            // 
            // addNewRollerGateToolStripMenuItem
            // 
            this.addNewRollerGateToolStripMenuItem.Name = "addNewRollerGateToolStripMenuItem";
            this.addNewRollerGateToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.addNewRollerGateToolStripMenuItem.Text = SR.GetResource("--新增--");
            this.addNewRollerGateToolStripMenuItem.AccessibleName = "--新增--";
            this.addNewRollerGateToolStripMenuItem.Click += new System.EventHandler(this.addNewRollerGateToolStripMenuItem_Click);
            // 
            // wingGateToolStripMenuItem
            // 
            this.wingGateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewWingGateToolStripMenuItem});
            this.wingGateToolStripMenuItem.Name = "wingGateToolStripMenuItem";
            this.wingGateToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.wingGateToolStripMenuItem.Text = SR.GetResource("翼门闸机");
            this.wingGateToolStripMenuItem.AccessibleName = "翼门闸机";
            this.wingGateToolStripMenuItem.Click += new System.EventHandler(this.wingGateToolStripMenuItem_Click);
            // 
            // addNewWingGateToolStripMenuItem
            // 
            this.addNewWingGateToolStripMenuItem.Name = "addNewWingGateToolStripMenuItem";
            this.addNewWingGateToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.addNewWingGateToolStripMenuItem.Text = SR.GetResource("--新增--");
            this.addNewWingGateToolStripMenuItem.AccessibleName = "--新增--";
            this.addNewWingGateToolStripMenuItem.Visible = false;
            // 
            // wingGate268ToolStripMenuItem
            // 
            this.wingGate268ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startOrStop268WingGateMonitorToolStripMenuItem});
            this.wingGate268ToolStripMenuItem.Name = "wingGate268ToolStripMenuItem";
            this.wingGate268ToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.wingGate268ToolStripMenuItem.Text = "LL286翼门闸机";
            this.wingGate268ToolStripMenuItem.Click += new System.EventHandler(this.wingGate268ToolStripMenuItem_Click);
            // 
            // startOrStop268WingGateMonitorToolStripMenuItem
            // 
            this.startOrStop268WingGateMonitorToolStripMenuItem.Name = "startOrStop268WingGateMonitorToolStripMenuItem";
            this.startOrStop268WingGateMonitorToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.startOrStop268WingGateMonitorToolStripMenuItem.Text = SR.GetResource("开启闸机监控");
            this.startOrStop268WingGateMonitorToolStripMenuItem.AccessibleName = "开启闸机监控";
            this.startOrStop268WingGateMonitorToolStripMenuItem.Visible = false;
            // 
            // santiRfIdChannelToolStripMenuItem
            // 
            this.santiRfIdChannelToolStripMenuItem.Name = "santiRfIdChannelToolStripMenuItem";
            this.santiRfIdChannelToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.santiRfIdChannelToolStripMenuItem.Text = SR.GetResource("启用三体闸机");
            this.santiRfIdChannelToolStripMenuItem.AccessibleName = "启用三体闸机";
            this.santiRfIdChannelToolStripMenuItem.Click += new System.EventHandler(this.santiRfIdChannelToolStripMenuItem_Click);
            // 
            // btnOpenIn
            // 
            this.btnOpenIn.Location = new System.Drawing.Point(313, 28);
            this.btnOpenIn.Name = "btnOpenIn";
            this.btnOpenIn.Size = new System.Drawing.Size(75, 23);
            this.btnOpenIn.TabIndex = 6;
            this.btnOpenIn.Text = SR.GetResource("进门");
            this.btnOpenIn.AccessibleName = "进门";
            this.btnOpenIn.UseVisualStyleBackColor = true;
            this.btnOpenIn.Visible = false;
            this.btnOpenIn.Click += new System.EventHandler(this.btnOpenIn_Click);
            // 
            // btnOpenOut
            // 
            this.btnOpenOut.Location = new System.Drawing.Point(404, 28);
            this.btnOpenOut.Name = "btnOpenOut";
            this.btnOpenOut.Size = new System.Drawing.Size(75, 23);
            this.btnOpenOut.TabIndex = 7;
            this.btnOpenOut.Text = SR.GetResource("出门");
            this.btnOpenOut.AccessibleName = "出门";
            this.btnOpenOut.UseVisualStyleBackColor = true;
            this.btnOpenOut.Visible = false;
            this.btnOpenOut.Click += new System.EventHandler(this.btnOpenOut_Click);
            // 
            // btnTestSignIn
            // 
            this.btnTestSignIn.Location = new System.Drawing.Point(232, 28);
            this.btnTestSignIn.Name = "btnTestSignIn";
            this.btnTestSignIn.Size = new System.Drawing.Size(75, 23);
            this.btnTestSignIn.TabIndex = 8;
            this.btnTestSignIn.Text = "button1";
            this.btnTestSignIn.UseVisualStyleBackColor = true;
            this.btnTestSignIn.Visible = false;
            this.btnTestSignIn.Click += new System.EventHandler(this.btnTestSignIn_Click);
            // 
            // tbTestRecordId
            // 
            this.tbTestRecordId.Location = new System.Drawing.Point(126, 28);
            this.tbTestRecordId.Name = "tbTestRecordId";
            this.tbTestRecordId.Size = new System.Drawing.Size(100, 21);
            this.tbTestRecordId.TabIndex = 9;
            this.tbTestRecordId.Visible = false;
            // 
            // toolStripMenuItem1356Rfid
            // 
            this.toolStripMenuItem1356Rfid.Name = "toolStripMenuItem1356Rfid";
            this.toolStripMenuItem1356Rfid.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItem1356Rfid.Text = SR.GetResource("1356协议RFID读卡器");
            this.toolStripMenuItem1356Rfid.AccessibleName = "1356协议RFID读卡器";
            this.toolStripMenuItem1356Rfid.Click += new System.EventHandler(this.toolStripMenuItem1356Rfid_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tbTestRecordId);
            this.Controls.Add(this.btnTestSignIn);
            this.Controls.Add(this.btnOpenOut);
            this.Controls.Add(this.btnOpenIn);
            this.Controls.Add(this.menuStripConfiguration);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                this.Controls.Add(this.axVELMEVAN32X);
            this.Controls.Add(this.tbLog);
            this.MainMenuStrip = this.menuStripConfiguration;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = SR.GetResource("31签到程序外接设备管理器");
            this.AccessibleName = "31签到程序外接设备管理器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axVELMEVAN32X)).EndInit();
            this.menuStripConfiguration.ResumeLayout(false);
            this.menuStripConfiguration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

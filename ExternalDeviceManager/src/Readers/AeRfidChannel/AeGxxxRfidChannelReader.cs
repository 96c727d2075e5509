/*
 * Drives an RFID channel gate reader through the AeRfidReaderInterface native API. It turns tag
 * reports into DirectionRecordData events and drives the red and green outputs. The constructors
 * build a serial or TCP connection string and keep the three native callbacks in fields.
 * StartMonitor opens the device, registers the callbacks and starts buffered collection.
 * OnRecivedReaderData parses each raw report and passes it to HandleRecivedDeviceData on a pool
 * thread. That method lights red for a no-card tag, or raises OnRecivedData once
 * RecivedReaderDataHandler.Handler.CanRecived accepts the UID. StopMonitor asks for a non-blocking
 * stop, and the device's stop event then runs OnAsyncCollectExit on another thread, which closes
 * the handle. _deviceHandler and _stoppingHandler are shared across these threads.
 */
namespace ExternalDeviceManager.Readers.AeRfidChannel
{
    using System;
    using System.Collections.Generic;
    using ExternalDeviceManager.Core;
    using ExternalDeviceManager.Core.Com;
    using Readers;
    using SignIn.Framework;
    using SignIn.Framework.Resource;
    using System.Text;

    /// <summary>
    /// 安的电子gxxx无障碍闸机Reader
    /// </summary>
    public class AeGxxxRfidChannelReader : AbstrctExternalReader
    {
        /// <summary>
        /// 设备句柄
        /// </summary>
        private UIntPtr _deviceHandler = UIntPtr.Zero;

        /// <summary>
        /// 正在停止采集的设备句柄
        /// </summary>
        private UIntPtr _stoppingHandler = UIntPtr.Zero;

        /// <summary>
        /// 接收到数据的委托
        /// </summary>
        private readonly RFID_EVENT_CALLBACK_NEW _recivedDataEventHandler;

        /// <summary>
        /// 接收到错误数据的委托
        /// </summary>
        private readonly RFID_EVENT_CALLBACK_NEW _recivedErrorEventHandler;

        /// <summary>
        /// 采集退出的委托
        /// </summary>
        private readonly RFID_EVENT_CALLBACK_NEW _stopCollectEventHandler;

        /// <summary>
        /// 未带卡标识
        /// </summary>
        private const string WarnningFlag = "FFFFFFFFFFFFFFFF";

        /// <summary>
        /// The _device name.
        /// </summary>
        private readonly string _deviceName;

        /// <summary>
        /// The RED light
        /// </summary>
        private const byte RedLight = 3;

        /// <summary>
        /// The GREE light
        /// </summary>
        private const byte GreedLight = 4;
        
        /// <summary>
        /// COM模式构造方法
        /// </summary>
        /// <param name="rdType">Rfid型号</param>
        /// <param name="communicator">通讯类型</param>
        /// <param name="checkDirectionIn">是否检测进向</param>
        /// <param name="checkDirectionOut">是否检测出向</param>
        /// <param name="checkDirectionNone">是否检测无方向</param>
        /// <param name="activeDuration">工作持续时间（以100毫秒为单位）</param>
        /// <param name="inactiveDuration">等待持续时间（以100毫秒为单位）</param>
        /// <param name="deviceName">设备名称</param>
        /// <exception cref="Exception">A delegate callback throws an exception.</exception>
        public AeGxxxRfidChannelReader(string rdType, ComCommunicator communicator, bool checkDirectionIn = true, bool checkDirectionOut = true, bool checkDirectionNone = true, int activeDuration = 2, int inactiveDuration = 1, string deviceName = "")
            : base(500)
        {
            RdType = rdType;
            Communicator = communicator;
            // The connection string is fixed here from RdType and Communicator, so both must be
            // assigned first. Changing them later would not affect the open call.
            ConnectionString = GetComConnectionString();

            // Keeping the delegates in readonly fields keeps them reachable for as long as the
            // reader exists. Native code keeps calling them after RDR_SetEventHandler, so they
            // must not be garbage-collected.
            _recivedDataEventHandler = OnRecivedReaderData;
            _recivedErrorEventHandler = OnRecivedErrorData;
            _stopCollectEventHandler = OnStopCollect;

            CheckDirectionIn = checkDirectionIn;
            CheckDirectionOut = checkDirectionOut;
            CheckDirectionNone = checkDirectionNone;
            ActiveDuration = activeDuration;
            InactiveDuration = inactiveDuration;

            _deviceName = deviceName;
        }

        /// <summary>
        /// TcpIp模式构造方法
        /// </summary>
        /// <param name="rdType">Rfid型号</param>
        /// <param name="ip">ip地址</param>
        /// <param name="port">指定端口</param>
        /// <param name="checkDirectionIn">是否检测进向</param>
        /// <param name="checkDirectionOut">是否检测出向</param>
        /// <param name="checkDirectionNone">是否检测无方向</param>
        /// <param name="activeDuration">工作持续时间（以100毫秒为单位）</param>
        /// <param name="inactiveDuration">等待持续时间（以100毫秒为单位）</param>
        /// <param name="deviceName">设备名称</param>
        /// <exception cref="Exception">A delegate callback throws an exception.</exception>
        public AeGxxxRfidChannelReader(string rdType, string ip, string port = "6012", bool checkDirectionIn = true, bool checkDirectionOut = true, bool checkDirectionNone = true, int activeDuration = 2, int inactiveDuration = 1, string deviceName = "")
            : base(500)
        {
            RdType = rdType;

            IsNetCommunication = true;
            IpAdresss = ip;
            Port = port;
            // In TCP mode Communicator stays null, so only the TCP connection string is built;
            // GetFrame would fail if it were called here.
            ConnectionString = GetTcpIpConnectionString();
            
            _recivedDataEventHandler = OnRecivedReaderData;
            _recivedErrorEventHandler = OnRecivedErrorData;
            _stopCollectEventHandler = OnStopCollect;

            CheckDirectionIn = checkDirectionIn;
            CheckDirectionOut = checkDirectionOut;
            CheckDirectionNone = checkDirectionNone;
            ActiveDuration = activeDuration;
            InactiveDuration = inactiveDuration;

            _deviceName = deviceName;
        }

        /// <summary>
        /// 获取串口连接串
        /// </summary>
        /// <returns></returns>
        private string GetComConnectionString()
        {
            // For example, port COM3 at 9600 baud with 8 data bits and no parity gives
            // RDType=<rdType>;CommType=COM;COMName=COM3;BaudRate=9600;Frame=8N1;BusAddr=255.
            return string.Format("{0}={1};{2}={3};{4}={5};{6}={7};{8}={9};{10}={11}",
                "RDType", RdType, "CommType", "COM", "COMName", Communicator.PortName, "BaudRate", Communicator.BaudRate, "Frame", GetFrame(), "BusAddr", 255);
        }

        /// <summary>
        /// 获取TCP/IP连接串
        /// </summary>
        /// <returns></returns>
        private string GetTcpIpConnectionString()
        {
            // LocalIP is written with an empty value. The string has the same key=value;… shape as
            // in serial mode, with CommType NET.
            return string.Format("{0}={1};{2}={3};{4}={5};{6}={7};{8}={9}",
                "RDType", RdType, "CommType", "NET", "RemoteIP", IpAdresss, "RemotePort", Port, "LocalIP", "");
        }

        /// <summary>
        /// 获取帧数据
        /// </summary>
        /// <returns></returns>
        private string GetFrame()
        {
            // The frame is data bits, then the first letter of the parity name in upper case, then
            // a fixed stop-bit count of 1. Eight bits with Parity.Even gives 8E1, and Parity.None
            // gives 8N1.
            return string.Format("{0}{1}{2}", Communicator.DataBits, Communicator.Parity.ToString().ToUpper().Substring(0, 1), 1);
        }

        /// <summary>
        /// 采集退出时处理
        /// </summary>
        private void OnAsyncCollectExit()
        {
            // The handle captured by StopMonitor is preferred. The live handle is used when the
            // stop event arrives without StopMonitor having run, and a zero handle means there is
            // nothing to close.
            var handle = _stoppingHandler != UIntPtr.Zero ? _stoppingHandler : _deviceHandler;
            if (handle == UIntPtr.Zero)
            {
                return;
            }

            try
            {
                var result = AeRfidReaderInterface.RDR_BuffMode_StopReportCollection(handle);
                // The device is closed and the fields are cleared only when stopping succeeds. On
                // a failure code both handles stay set and only a log line is written.
                if (result == ResultCodes.Successed)
                {
                    AeRfidReaderInterface.RDR_Close(handle);
                    // Each field is cleared only if it holds the handle just closed, so a handle
                    // that differs from the one being closed is left untouched.
                    if (_stoppingHandler == handle)
                    {
                        _stoppingHandler = UIntPtr.Zero;
                    }
                    if (_deviceHandler == handle)
                    {
                        _deviceHandler = UIntPtr.Zero;
                    }
                }
                else
                {
                    Logger.WriteLog(SR.GetResource("关闭Gxxx无障碍闸机出错！返回码：") + result);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(SR.GetResource("关闭Gxxx无障碍闸机出错！"), ex);
            }
        }

        /// <summary>
        /// Async收集完毕时处理
        /// </summary>
        /// <param name="asyncResult">异步结果 <see cref="IAsyncResult"/></param>
        private void AsyncCollectExitMethodCompleted(IAsyncResult asyncResult)
        {
        }

        /// <summary>
        /// 异步执行采集退出处理
        /// </summary>
        private delegate void DelegateAsyncCollectExit();

        /// <summary>
        /// 采集退出时处理
        /// </summary>
        /// <param name="inParam">
        /// The in parameter.
        /// </param>
        /// <param name="wparam">
        /// The W param.
        /// </param>
        /// <param name="lparam">
        /// The L param.
        /// </param>
        private void OnStopCollect(UIntPtr inParam, UIntPtr wparam, UIntPtr lparam)
        {
            // 此事件处理方法不要做任何事情，如果花的时间较长，可能会发生死锁
            
            // 切换使用新的线程执行
            DelegateAsyncCollectExit asyncCollectExit = OnAsyncCollectExit;
            // BeginInvoke runs OnAsyncCollectExit on a thread-pool thread, so the native callback
            // returns at once. The delegate is passed as state to an empty completion callback.
            asyncCollectExit.BeginInvoke(AsyncCollectExitMethodCompleted, asyncCollectExit);
        }

        #region 属性成员

        /// <summary>
        /// 设备型号
        /// </summary>
        public string RdType { get; private set; }

        /// <summary>
        /// 是否为网络通信
        /// </summary>
        public bool IsNetCommunication { get; private set; }

        /// <summary>
        /// 串行通信对象
        /// </summary>
        protected ComCommunicator Communicator { get; private set; }

        /// <summary>
        /// IP地址
        /// </summary>
        protected string IpAdresss { get; private set; }

        /// <summary>
        /// 端口
        /// </summary>
        protected string Port { get; private set; }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// 检查进向
        /// </summary>
        public bool CheckDirectionIn { get; private set; }

        /// <summary>
        /// 检查出向
        /// </summary>
        public bool CheckDirectionOut { get; private set; }

        /// <summary>
        /// 是否检查无方向的卡
        /// </summary>
        public bool CheckDirectionNone { get; private set; }

        /// <summary>
        /// The active duration.
        /// </summary>
        public int ActiveDuration { get; private set; }

        /// <summary>
        /// The inactive duration.
        /// </summary>
        public int InactiveDuration { get; private set; }

        #endregion

        #region 接收到数据

        /// <summary>
        /// 接收到标签上传事件
        /// </summary>
        /// <param name="inParam">
        /// The in param.
        /// </param>
        /// <param name="wparam">
        /// The wparam.
        /// </param>
        /// <param name="lparam">
        /// The lparam.
        /// </param>
        private void OnRecivedReaderData(UIntPtr inParam, UIntPtr wparam, UIntPtr lparam)
        {
            try
            {
                // Walks every buffered report, starting with RFID_SEEK_FIRST and moving on with
                // RFID_SEEK_NEXT, until the API returns a zero handle.
                var hreport = AeRfidReaderInterface.RDR_GetTagDataReport(_deviceHandler, AeRfidReaderInterface.RFID_SEEK_FIRST);
                while (hreport != UIntPtr.Zero)
                {
                    string dataTruncated = "", directionChar = "", data = "";
                    var buf = new byte[64];
                    uint bufLen = (uint)buf.Length;
                    // The raw layout is: byte 0 RSSI, byte 1 direction with a flag in bit 7, bytes
                    // 2–7 reader address, byte 8 UID length, then the UID. bufLen > 9 requires at
                    // least one byte after that header.
                    if ((AeRfidReaderInterface.RDR_ParseTagDataReportRaw(hreport, buf, ref bufLen) == ResultCodes.Successed) && (bufLen > 9))
                    {
                        var readerAddr = new byte[6];
                        var rssi = buf[0];
                        var direction = buf[1];
                        for (var i = 0; i < 6; i++)
                        {
                            readerAddr[i] = buf[2 + i];
                        }
                        byte len = buf[8];
                        bufLen -= 9;
                        // After the 9 header bytes are removed, the rest must hold len bytes. With
                        // bufLen 17 and len 8 the check is 8 >= 8 and the report is used; shorter
                        // reports are skipped.
                        if (bufLen >= len)
                        {
                            // BitConverter produces upper-case hex pairs joined by dashes, and the
                            // dashes are removed: bytes 0x12 0xAB become 12AB.
                            data = BitConverter.ToString(buf, 9, len).Replace("-", string.Empty);
                            // Bit 7 set marks the UID as truncated and yields "Yes"; otherwise the
                            // flag stays an empty string.
                            if (((byte)(direction >> 7 & 1)) > 0)
                            {
                                dataTruncated = "Yes";
                            }
                            // The low seven bits select the direction: 0 is None, 1 is In, 2 is
                            // Out, and any other value stays "Unkown". A raw byte of 0x81
                            // therefore gives "Yes" and "In".
                            direction = (byte)(direction & 0x7F);
                            directionChar = "Unkown";
                            switch (direction)
                            {
                                case 0:
                                    directionChar = "None";
                                    break;
                                case 1:
                                    directionChar = "In";
                                    break;
                                case 2:
                                    directionChar = "Out";
                                    break;
                            }


                            string recivedData = data.ToUpper();
                            // Handling moves to a pool thread so this loop can go on to the next
                            // report. No completion callback or EndInvoke is used, so errors are
                            // caught inside HandleRecivedDeviceData.
                            new DelegateAddNewReport(HandleRecivedDeviceData).BeginInvoke(recivedData, directionChar, dataTruncated, null, null);
                        }
                    }
                    // The next report is fetched from _deviceHandler on every pass, not from
                    // hreport.
                    hreport = AeRfidReaderInterface.RDR_GetTagDataReport(_deviceHandler, AeRfidReaderInterface.RFID_SEEK_NEXT);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(@"OnRecivedReaderData错误", ex);
            }
        }

        /// <summary>
        /// 取得反序的ID
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// 反序的ID
        /// </returns>
        private string GetReverseId(string id)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < id.Length; i += 2)
            {
                string index = id.Substring(i, 2);
                list.Add(index);
            }

            list.Reverse();
            StringBuilder builder = new StringBuilder();
            foreach (string l in list)
            {
                builder.Append(l.ToLower());
            }

            return builder.ToString();
        }

        /// <summary>
        /// 异步添加新报告
        /// </summary>
        /// <param name="uid">UID.</param>
        /// <param name="dir">方向.</param>
        /// <param name="insteadsta">INSTEADSTA.</param>
        private delegate void DelegateAddNewReport(string uid, string dir, string insteadsta);
        
        /// <summary>
        /// The handle recived device data.
        /// </summary>
        /// <param name="uid">
        /// The uid.
        /// </param>
        /// <param name="dir">
        /// The dir.
        /// </param>
        /// <param name="insteadsta">
        /// The insteadsta.
        /// </param>
        private void HandleRecivedDeviceData(string uid, string dir, string insteadsta)
        {
            try
            {
                Logger.WriteRecivedCardLog(uid, dir, insteadsta);

                Logger.WriteLog(string.Format(SR.GetResource("接收到Gxxx无障碍闸机数据：{0} 方向：{1} 标志：{2} 是否未带卡：[{3}]"), uid, dir, insteadsta, uid.StartsWith(WarnningFlag) ? SR.GetResource("是") : SR.GetResource("否")));

                // A UID that begins with sixteen F characters is treated as the no-card flag. It
                // produces a not-carried log entry and, only for a checked direction, a red light.
                // No record is raised for it.
                if (uid.StartsWith(WarnningFlag))
                {
                    Logger.WriteNotCarryIdentityLog(dir);
                    if (IsNeedCheck(dir))
                    {
                        LightRed();
                    }

                    return;
                }

                // A UID that the shared handler refuses is dropped silently, without an event or a
                // log line.
                if (!RecivedReaderDataHandler.Handler.CanRecived(uid))
                {
                    return;
                }

                // The UID serves as both source and record id, and the timestamp is the local time
                // of handling, not a time sent by the device.
                var record = new DirectionRecordData
                {
                    Source = uid,
                    RecordId = uid,
                    Direction = dir,
                    RecordDateTime = DateTime.Now
                };

                // 触发接收到数据事件
                OnRecivedData(record);
            }
            catch (Exception ex)
            {
                Logger.WriteLog("[HandleRecivedDeviceData]处理接收到闸机数据出现错误", ex);
            }
        }

        /// <summary>
        /// 判断指定方向是否需要检测
        /// </summary>
        /// <param name="dir">方向</param>
        /// <returns>true 需要检测</returns>
        public bool IsNeedCheck(string dir)
        {
            // In needs CheckDirectionIn and Out needs CheckDirectionOut. Null, empty, None, Unkown
            // or NULL in any case need CheckDirectionNone, and any other text returns false.
            // IsNullOrEmpty is evaluated before dir.ToUpper, so a null dir never reaches ToUpper.
            if ((dir == "In" && CheckDirectionIn) || (dir == "Out" && CheckDirectionOut) ||
                 (CheckDirectionNone && (string.IsNullOrEmpty(dir) || dir == "None" || dir == "Unkown" || dir.ToUpper() == "NULL")))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 接收到错误数据 
        /// </summary>
        /// <param name="inParam">
        /// The in param.
        /// </param>
        /// <param name="wparam">
        /// The wparam.
        /// </param>
        /// <param name="lparam">
        /// The lparam.
        /// </param>
        private void OnRecivedErrorData(UIntPtr inParam, UIntPtr wparam, UIntPtr lparam)
        {
            try
            {
                var errorCode = (ulong)lparam;
            }
            catch (Exception ex)
            {
                Logger.WriteLog(@"OnRecivedErrorData错误", ex);
            }
        }

        #endregion

        #region 父类实现

        /// <summary>
        /// 打开
        /// </summary>
        /// <exception cref="System.Exception">
        /// 打开设备失败
        /// </exception>
        public override void StartMonitor()
        {
            // _deviceHandler receives the handle by reference. A non-success code throws before
            // any callback is registered or collection is started.
            var result = AeRfidReaderInterface.RDR_Open(ConnectionString, ref _deviceHandler);
            if (result != ResultCodes.Successed)
            {
                throw new Exception("打开设备失败，错误码：" + result);
            }

            // Registers the data, error and stop-collection delegates in that order, each under
            // its own event-type argument.
            AeRfidReaderInterface.RDR_SetEventHandler(_deviceHandler, 1, 2, 0, UIntPtr.Zero, _recivedDataEventHandler, UIntPtr.Zero);
            AeRfidReaderInterface.RDR_SetEventHandler(_deviceHandler, 2, 2, 0, UIntPtr.Zero, _recivedErrorEventHandler, UIntPtr.Zero);
            AeRfidReaderInterface.RDR_SetEventHandler(_deviceHandler, 3, 2, 0, UIntPtr.Zero, _stopCollectEventHandler, UIntPtr.Zero);

            // Collection starts only after all handlers are registered, so a report can't arrive
            // before its callback exists.
            AeRfidReaderInterface.RDR_BuffMode_StartReportCollection(_deviceHandler);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void StopMonitor()
        {
            // Does nothing if the device was never opened or has already been closed by
            // OnAsyncCollectExit.
            if (_deviceHandler != UIntPtr.Zero)
            {
                // The handle is saved first so that OnAsyncCollectExit closes this handle when the
                // device signals the stop.
                _stoppingHandler = _deviceHandler;
                // The NoWait call returns immediately. Closing happens later on the stop-event
                // thread, not here.
                AeRfidReaderInterface.RDR_BuffMode_StopReportCollectionNoWait(_deviceHandler);
            }
        }

        /// <summary>
        /// 收到卡数据
        /// </summary>
        /// <returns>
        /// System.object.
        /// </returns>
        protected override object Recived()
        {
            return null;
        }

        /// <summary>
        /// 获取一个描述该<see cref="IExternalReader"/>的字符串
        /// </summary>
        public override string DeviceName
        {
            // A non-empty configured name wins. Otherwise the name is the device-type constant
            // plus the IP address in TCP mode, or plus a resource suffix in serial mode.
            get { return string.IsNullOrEmpty(_deviceName) ? SignIn.Framework.Constants.DeviceType.RfidChannelReader + (IsNetCommunication ? IpAdresss : SR.GetResource("_广州安的电子Gxxx系列")) : _deviceName; }
        }

        /// <summary>
        /// The device type.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.RfidChannelReader; }
        }

        /// <summary>
        /// 获取一个描述该<see cref="IExternalReader"/>的字符串
        /// </summary>
        /// <value>描述</value>
        public override string Descrption
        {
            get
            {
                return string.Format(SR.GetResource("连接：{0}，是否检测进向：{1}，是否检测出现：{2}，报警输出时间(单位100毫秒)：{3}，报警间隔时间(单位100毫秒)：{4}"),
                    ConnectionString, CheckDirectionIn, CheckDirectionOut, ActiveDuration, InactiveDuration);
            }
        }

        #endregion

        /// <summary>
        /// 灯
        /// </summary>
        /// <param name="lightType">灯类型（3：灯(红)；4：灯(绿)）</param>
        private void Light(byte lightType)
        {
            try
            {
                // Builds a native list of output operations, adds one operation for the chosen
                // light, sends it to the open device and destroys the list afterwards. If creating
                // the list returns zero, nothing is sent or logged.
                var outputOperations = AeRfidReaderInterface.RDR_CreateSetOutputOperations();
                if (outputOperations != UIntPtr.Zero)
                {
                    // The durations are stored in 100 ms units and multiplied by 100 here, so the
                    // defaults ActiveDuration 2 and InactiveDuration 1 are passed as 200 and 100.
                    AeRfidReaderInterface.RDR_AddOneOutputOperation(outputOperations, lightType, 3, 1, (uint)(ActiveDuration * 100), (uint)(InactiveDuration * 100));
                    var result = AeRfidReaderInterface.RDR_SetOutput(_deviceHandler, outputOperations);
                    if (result == ResultCodes.Successed)
                    {
                        Logger.WriteLog(string.Format("[Light] Type:{0} 通知设备完成！", lightType));
                    }
                    else
                    {
                        Logger.WriteLog(string.Format("[Light] Type:{0} 通知设备失败，返回码：{1}", lightType, result));
                    }

                    // The list is destroyed whether SetOutput succeeded or not. An exception
                    // thrown before this line skips it and goes to the catch block.
                    AeRfidReaderInterface.DNODE_Destroy(outputOperations);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(string.Format("[Light] Type:{0} 通知设备出错！", lightType), ex);
            }
        }
        
        /// <summary>
        /// 设置灯（红）
        /// </summary>
        public void LightRed()
        {
            // Called from HandleRecivedDeviceData for no-card tags on directions that IsNeedCheck
            // accepts.
            Light(RedLight);
        }

        /// <summary>
        /// 设置灯（绿）
        /// </summary>
        public void LightGreen()
        {
            Light(GreedLight);
        }
    }
}

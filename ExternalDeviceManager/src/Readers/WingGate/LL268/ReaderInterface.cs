/*
 * Declares managed entry points into the native LL268SDK.dll so code can drive an LL268 reader
 * through its SDK. Each public extern maps to one LL_-prefixed export, and the IntPtr returned by
 * Connect is the same handle type that most other calls take as Sock. Incoming messages are read
 * through Peek, GetData and Wait, which share the cmd, tag, devid and dalen parameters. GetData is
 * declared many times against the one LL_GetData export, and the overloads differ only in how the
 * last buffer is marshalled. Every call returns a raw int, and nothing here checks or translates
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    /// <summary>
    /// Static and stateless: it holds no handles, so opening and closing sockets is left entirely
    /// to callers.
    /// </summary>
    public static class ReaderInterface
    {
        [DllImport("Ws2_32.dll", CharSet = CharSet.Unicode)]
        private static extern int inet_addr(string ip);

        /// <summary>
        /// 获得SDK版本号
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetSDKVer")]
        public static extern int GetSDKVer();

        /// <summary>
        /// 数值转换
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_NtoD")]
        public static extern int NtoD(int num);

        /// <summary>
        /// 取某位的数值
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_NinD")]
        public static extern int NinD(int num, int da);

        /// <summary>
        /// 加载SDK
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_LoadSDK")]
        public static extern int LoadSDK(IntPtr hWnd, int wMsg, int sPort);

        /// <summary>
        /// 卸载SDK
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_UnLoadSDK")]
        public static extern int UnLoadSDK();

        /// <summary>
        /// 设置活动超时时间
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetActiveTimer")]
        public static extern int SetActiveTimer(int sec);

        /// <summary>
        /// 关闭Socket
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_Close")]
        public static extern int Close(IntPtr Sock);

        /// <summary>
        /// 获取Socket的IP
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetIP")]
        public static extern int GetIP(IntPtr Sock, ref byte sockIP);

        /// <summary>
        /// 获取通讯指令
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_Peek")]
        public static extern int Peek(IntPtr Sock, ushort peekcmd, ref ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen);

        /// <summary>
        /// Overload for a payload that is a single 32-bit value, so the native side receives a
        /// pointer to a 4-byte int. tag, devid and dalen are passed by reference so the native side
        /// can write them back, while cmd goes in by value.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out int da);

        /// <summary>
        /// Raw-pointer overload: the caller allocates an unmanaged buffer, for example with
        /// Marshal.AllocHGlobal, owns it and must free it afterwards. The buffer must be large
        /// enough for whatever the native side writes, and nothing here compares its size with
        /// dalen.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, IntPtr da);

        /// <summary>
        /// With the struct overloads, the marshaller hands the native side a copy of the struct and
        /// copies the result back into the out variable after the call. The MessageDefine layout
        /// must therefore match the SDK's byte for byte, or fields land in the wrong place.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.systemtime da);

        /// <summary>
        /// GetInActiveTime returns only an int, so the ll_intime it concerns has to be received
        /// through this overload or Wait.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_intime da);

        /// <summary>
        /// ll_rlytime counterpart for GetRlyOCTime, which itself has no output parameter.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_rlytime da);

        /// <summary>
        /// ll_wgtime counterpart for GetWGTime, which itself has no output parameter.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_wgtime da);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_indata da);

        /// <summary>
        /// Only a pointer crosses the boundary, so the native call cannot check which managed
        /// struct it was given. The caller must pick the overload whose struct matches the payload
        /// for the cmd in use.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.WiegandData da);

        /// <summary>
        /// Pass ref buffer[0] of a byte array. The native side may write past that element into the
        /// rest of the array, so the array must be at least as long as the data expected.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, ref byte da);

        /// <summary>
        /// ll_SFZCardData and the _ID variant below are separate overloads of the same export, so
        /// the struct chosen decides how the same returned bytes are laid out.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_SFZCardData da);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_SFZCardData_ID da);

        /// <summary>
        /// ll_serialenv counterpart for GetSerialEnv, which returns no struct itself.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetData")]
        public static extern int GetData(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, out MessageDefine.ll_serialenv da);

        /// <summary>
        /// 等待信息返回
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_Wait")]
        public static extern int Wait(IntPtr Sock, ushort cmd, ref ushort tag, ref ushort devid, ref UInt32 dalen, [In, Out, MarshalAs(UnmanagedType.AsAny)] object da, UInt32 msec);

        /// <summary>
        /// 心跳包
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_Ping")]
        public static extern int Ping(IntPtr Sock);

        /// <summary>
        /// 重启
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_Reboot")]
        public static extern int Reboot(IntPtr Sock);

        /// <summary>
        /// 打开继电器
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_OpenRly")]
        public static extern int OpenRly(IntPtr Sock, int rly, int msec);

        /// <summary>
        /// This is a separate export from LL_OpenRly_Cnt below, despite the similar name. Here the
        /// third argument is a cnt rather than a msec duration.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_OpenRlyCnt")]
        public static extern int OpenRlyCnt(IntPtr Sock, int rly, int cnt);

        /// <summary>
        /// 关闭继电器
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_CloseRly")]
        public static extern int CloseRly(IntPtr Sock, int rly);

        /// <summary>
        /// Drives two relays in one call, each with its own msec value.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_OpenRly2")]
        public static extern int OpenRly2(IntPtr Sock, int rly, int msec, int rly2, int msec2);

        /// <summary>
        /// Mixes the two forms: the first relay takes a msec value and the second takes a cnt.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_OpenRly_Cnt")]
        public static extern int OpenRly_Cnt(IntPtr Sock, int rly, int msec, int rly2, int cnt);

        //远程访问函数
        /// <summary>
        /// 删除全部
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_DeleteAll")]
        public static extern int DeleteAll(IntPtr Sock);

        /// <summary>
        /// 删除指定文件
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_DeleteFileW", CharSet = CharSet.Unicode)]
        public static extern int DeleteFileW(IntPtr Sock, string filename);

        /// <summary>
        /// 复制文件
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_TransmitFileW", CharSet = CharSet.Unicode)]
        public static extern int TransmitFileW(IntPtr Sock, string filename);

        /// <summary>
        /// 复制文件到缓存
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_TransmitFileToBuffW", CharSet = CharSet.Unicode)]
        public static extern int TransmitFileToBuffW(IntPtr Sock, string filename, int buffindex);

        /// <summary>
        /// 释放缓存
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_FreeBuff", CharSet = CharSet.Unicode)]
        public static extern int FreeBuff(IntPtr Sock, int buffindex);

        /// <summary>
        /// 读取时间
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetDateTime", CharSet = CharSet.Unicode)]
        public static extern int GetDateTime(IntPtr Sock);

        /// <summary>
        /// The systemtime is passed as a pointer to the caller's struct. GetDateTime has no output
        /// parameter, so a time read back arrives through the systemtime GetData overload.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetDateTime", CharSet = CharSet.Unicode)]
        public static extern int SetDateTime(IntPtr Sock, ref MessageDefine.systemtime ndt);

        /// <summary>
        /// CharSet.Unicode marshals the file name as a UTF-16 string, which matches the W suffix of
        /// the export. Connect, by contrast, sends its text as ANSI.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_PlaySoundW", CharSet = CharSet.Unicode)]
        public static extern int PlaySoundW(IntPtr Sock, string filename);

        /// <summary>
        /// wda is the first element of a byte array and len is the number of bytes to send. Only a
        /// pointer crosses the boundary, so len must not exceed the array's length.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_WriteSerial", CharSet = CharSet.Unicode)]
        public static extern int WriteSerial(IntPtr Sock, int serial, ref byte wda, int len);

        /// <summary>
        /// serial selects which serial port the environment applies to, and GetSerialEnv takes the
        /// same index.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetSerialEnv", CharSet = CharSet.Unicode)]
        public static extern int SetSerialEnv(IntPtr Sock, int serial, ref MessageDefine.ll_serialenv senv);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetSerialEnv", CharSet = CharSet.Unicode)]
        public static extern int GetSerialEnv(IntPtr Sock, int serial);

        /// <summary>
        /// xmlda is sent as a UTF-16 string, as the W suffix of the export suggests.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_ShowXMLW", CharSet = CharSet.Unicode)]
        public static extern int ShowXMLW(IntPtr Sock, string xmlda);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_UpdateXMLFile", CharSet = CharSet.Unicode)]
        public static extern int UpdateXMLFile(IntPtr Sock);

        /// <summary>
        /// The setter/getter pairs from here on share one shape. The setter passes its struct by
        /// reference, while the getter returns only an int and the struct itself is read through
        /// the matching GetData overload.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetInActiveTime", CharSet = CharSet.Unicode)]
        public static extern int SetInActiveTime(IntPtr Sock, ref MessageDefine.ll_intime intime);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetInActiveTime", CharSet = CharSet.Unicode)]
        public static extern int GetInActiveTime(IntPtr Sock);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetRlyOCTime", CharSet = CharSet.Unicode)]
        public static extern int SetRlyOCTime(IntPtr Sock, ref MessageDefine.ll_rlytime rlytime);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetRlyOCTime", CharSet = CharSet.Unicode)]
        public static extern int GetRlyOCTime(IntPtr Sock);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetWGTime", CharSet = CharSet.Unicode)]
        public static extern int SetWGTime(IntPtr Sock, ref MessageDefine.ll_wgtime wgtime);

        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetWGTime", CharSet = CharSet.Unicode)]
        public static extern int GetWGTime(IntPtr Sock);

        /// <summary>
        /// The new IP is given as text and encoded as UTF-16, unlike the ANSI string that Connect
        /// takes.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetIPW", CharSet = CharSet.Unicode)]
        public static extern int SetIPW(IntPtr Sock, string ipda);

        /// <summary>
        /// Declared without a CharSet, which makes no difference here because only the socket
        /// handle is passed.
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetSoftVer")]
        public static extern int GetSoftVer(IntPtr Sock);

        // 照片管理

        /// <summary>
        /// 删除抓拍记录
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_DeleteReco")]
        public static extern int DeleteReco(IntPtr Sock);

        /// <summary>
        /// 获得抓拍纪录数
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetRecoCount")]
        public static extern int GetRecoCount(IntPtr Sock);

        /// <summary>
        /// 获得允许存储的最大抓拍纪录数
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetMaxRecoCount")]
        public static extern int GetMaxRecoCount(IntPtr Sock);

        /// <summary>
        /// 初始化抓拍纪录并进入阅读模式
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetReco")]
        public static extern int GetReco(IntPtr Sock);

        /// <summary>
        /// 进入抓拍阅读模式
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_EnterReco")]
        public static extern int EnterReco(IntPtr Sock);

        /// <summary>
        /// 设置抓拍光标位置
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetRecoPos")]
        public static extern int SetRecoPos(IntPtr Sock, int RecoPos);

        /// <summary>
        /// 获得抓拍光标位置
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetRecoPos")]
        public static extern int GetRecoPos(IntPtr Sock);

        /// <summary>
        /// 设置抓拍实时自动上传
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_SetAutoUpReco")]
        public static extern int SetAutoUpReco(IntPtr Sock);

        /// <summary>
        /// 删除ERI记录
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_DeletePER")]
        public static extern int DeletePER(IntPtr Sock);

        /// <summary>
        /// 获得ERI记录数
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetPERCount")]
        public static extern int GetPERCount(IntPtr Sock);

        /// <summary>
        /// 获得允许存储的最大ERI纪录数
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_GetMAXPERCount")]
        public static extern int GetMAXPERCount(IntPtr Sock);

        /// <summary>
        /// 修改指定记录的信息(特别注意：一旦修改，图片将被删除)
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_EditPer")]
        public static extern int EditPer(IntPtr Sock, IntPtr per, int cou);

        /// <summary>
        /// 创建一个socket连接
        /// </summary>
        [DllImport("LL268SDK.dll", EntryPoint = "LL_Connect", CharSet = CharSet.Ansi)]
        public static extern IntPtr Connect(IntPtr hWnd, int wMsg, string ipda, int port);
    }
}

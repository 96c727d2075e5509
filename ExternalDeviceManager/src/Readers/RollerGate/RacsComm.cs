namespace ExternalDeviceManager.Readers.RollerGate
{
    using System;
    using System.Net.Sockets;
    using System.Timers;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    using ExternalDeviceManager.Core;

    #region Define Structs 
    /// <summary> 
    /// UDP方式通讯接收到的数据类型（0：状态数据；1：刷卡数据；2：报警数据） 
    /// </summary> 
    public enum RecivedTcpMessageDataType
    {
        /// <summary>
        /// The status 状态数据 
        /// </summary> 
        Status,

        /// <summary>
        /// The card 刷卡数据 
        /// </summary> 
        Card,

        /// <summary>
        /// The alarm 报警数据
        /// </summary> 
        Alarm
    }

    /// <summary> 
    /// UDP模式状态信息的结构体 
    /// </summary> 
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RTCPStatus
    {
        /// <summary>
        /// 校验位置 
        /// </summary> 
        public byte stx;

        /// <summary>
        /// 临时位 
        /// </summary> 
        public byte temp;

        /// <summary>
        /// 命令类型 
        /// </summary> 
        public byte cmd;

        /// <summary>
        /// 地址位号 
        /// </summary> 
        public byte addr;

        /// <summary>
        /// 门号 
        /// </summary> 
        public byte door;

        /// <summary>
        /// 协议长度 
        /// </summary> 
        public ushort len;

        /// <summary>
        /// The n 1 
        /// </summary> 
        public byte N1;

        /// <summary>
        /// 抬头数据 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Time;

        /// <summary>
        /// 门磁状态 
        /// </summary> 
        public byte DoorStatus;

        /// <summary>
        /// The n 2 
        /// </summary> 
        public byte N2;

        /// <summary>
        /// 方向 
        /// </summary> 
        public byte DirPass;

        /// <summary>
        /// The n 3 
        /// </summary> 
        public byte N3;

        /// <summary>
        /// 控制类型 
        /// </summary> 
        public byte ControlType;

        /// <summary>
        /// 继电器口 
        /// </summary> 
        public byte RelayOut;

        /// <summary>
        /// 输出状态 
        /// </summary> 
        public ushort Output;

        /// <summary>
        /// The o 1 
        /// </summary> 
        public byte O1;

        /// <summary>
        /// The o 2 
        /// </summary> 
        public byte O2;

        /// <summary>
        /// Gets or sets the alarm out.
        /// </summary> 
        public byte AlarmOut;

        /// <summary>
        /// 固件版本 
        /// </summary> 
        public byte Ver;

        /// <summary>
        /// OEM信息 
        /// </summary> 
        public ushort OEMCODE;

        /// <summary>
        /// 序列号 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Serial;

        /// <summary>
        /// 输入状态 
        /// </summary> 
        public ushort Input;

        /// <summary>
        /// The id. ID 号，用户自定义, 写入卡片后由卡片传输给读卡器 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ID;

        /// <summary>
        /// 温度 
        /// </summary> 
        public float T1;

        /// <summary>
        /// 温度 
        /// </summary> 
        public float T2;

        /// <summary>
        /// 湿度 
        /// </summary> 
        public float H1;

        /// <summary>
        /// 湿度 
        /// </summary> 
        public float H2;
    }

    /// <summary> 
    /// The rtp card data.
    /// </summary> 
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RTCPCardData
    {
        /// <summary>
        /// The stx.
        /// </summary> 
        public byte stx;

        /// <summary>
        /// The temp.
        /// </summary> 
        public byte temp;

        /// <summary>
        /// The cmd.
        /// </summary> 
        public byte cmd;

        /// <summary>
        /// The addr.
        /// </summary> 
        public byte addr;

        /// <summary>
        /// 门号 
        /// </summary> 
        public byte door;

        /// <summary>
        /// The len.
        /// </summary> 
        public ushort len;

        /// <summary>
        /// The serial.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Serial;

        /// <summary>
        /// The id.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ID;

        /// <summary>
        /// The reader.
        /// </summary> 
        public byte Reader;

        /// <summary>
        /// The penal.
        /// </summary> 
        public byte Penal;

        /// <summary>
        /// The data.
        /// </summary> 
        public uint Data;

        /// <summary>
        /// The type of the data.
        /// </summary> 
        public byte DataType;

        /// <summary>
        /// The date time.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] DateTime;

        /// <summary>
        /// The card.
        /// </summary> 
        public uint Card;

        /// <summary>
        /// The value.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1300)]
        public byte[] Value;
    }

    /// <summary> 
    /// UDP Ack数据结构 
    /// </summary> 
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RTCPAckWork
    {
        /// <summary>
        /// 开门 
        /// </summary> 
        public byte Open;

        /// <summary>
        /// 继电器输出位 
        /// </summary> 
        public byte relay;

        /// <summary>
        /// 时间 
        /// </summary> 
        public ushort time;

        /// <summary>
        /// 读卡器 
        /// </summary> 
        public byte Reader;

        /// <summary>
        /// LCD等待时间 
        /// </summary> 
        public byte LCDWaitTime;

        /// <summary>
        /// 卡类型 
        /// </summary> 
        public byte CardType;

        /// <summary>
        /// 卡号 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public byte[] Card;

        /// <summary>
        /// 声音 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Voice;

        /// <summary>
        /// 名称 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Name;

        /// <summary>
        /// 事件 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Event;

        /// <summary>
        /// Gets or sets the time.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Time;
    }

    /// <summary> 
    /// UDP模式 系统事件数据类型 
    /// </summary> 
    public struct RAcsEvent
    {
        /// <summary>
        /// The e type.
        /// </summary> 
        public byte EType;

        /// <summary>
        /// The datetime.
        /// </summary> 
        public DateTime Datetime;

        /// <summary>
        /// The serial no.
        /// </summary> 
        public string SerialNo;

        /// <summary>
        /// The id.
        /// </summary> 
        public string ID;

        /// <summary>
        /// The reader.
        /// </summary> 
        public byte Reader;

        /// <summary>
        /// 门号 
        /// </summary> 
        public byte Door;

        /// <summary>
        /// The event type.
        /// </summary> 
        public byte EventType;

        /// <summary>
        /// The value.
        /// </summary> 
        public string Value;

        /// <summary>
        /// The door status.
        /// </summary> 
        public byte DoorStatus;

        /// <summary>
        /// The online.
        /// </summary> 
        public bool Online;

        /// <summary>
        /// Gets or sets the type of the TModel.
        /// </summary> 
        public byte TModel;
    };

    /// <summary> 
    /// The rtp card data byte.
    /// </summary> 
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RChinaCardByte
    {
        /// <summary>
        /// 是否有照片 
        /// </summary> 
        public byte HasImage;

        /// <summary>
        /// 姓名 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] Name;

        /// <summary>
        /// 性别 
        /// </summary> 
        public byte Sex;

        /// <summary>
        /// 民族 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Nation;

        /// <summary>
        /// The birthday.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Birthday;

        /// <summary>
        /// 家庭住址 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 70)]
        public byte[] Address;

        /// <summary>
        /// 卡号 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public byte[] Card;

        /// <summary>
        /// 所属派出所 
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] Dept;

        /// <summary>
        /// The date frm.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DateFrm;

        /// <summary>
        /// The date to.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DateTo;

        /// <summary>
        /// The photo.
        /// </summary> 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] Photo;
    };

    /// <summary> 
    /// The r china card.
    /// </summary> 
    public struct RChinaCard
    {
        /// <summary>
        /// The name.
        /// </summary> 
        public string Name;

        /// <summary>
        /// The sex.
        /// </summary> 
        public string Sex;

        /// <summary>
        /// The nation.
        /// </summary> 
        public string Nation;

        /// <summary>
        /// The birthday.
        /// </summary> 
        public DateTime Birthday;

        /// <summary>
        /// The address.
        /// </summary> 
        public string Address;

        /// <summary>
        /// The card.
        /// </summary> 
        public string Card;

        /// <summary>
        /// The dept.
        /// </summary> 
        public string Dept;

        /// <summary>
        /// The date frm.
        /// </summary> 
        public DateTime DateFrm;

        /// <summary>
        /// The date to.
        /// </summary> 
        public DateTime DateTo;
    };

    /// <summary> 
    /// UDP模式设备状态的数据类型 
    /// </summary> 
    public struct RAcsStatus
    {
        /// <summary>
        /// The datetime.
        /// </summary> 
        public DateTime Datetime;

        /// <summary>
        /// The serial no.
        /// </summary> 
        public string SerialNo;

        /// <summary>
        /// The id.
        /// </summary> 
        public string ID;

        /// <summary>
        /// The reader.
        /// </summary> 
        public byte Reader;

        /// <summary>
        /// The door.
        /// </summary> 
        public byte Door;

        /// <summary>
        /// The panel.
        /// </summary> 
        public byte Panel;

        /// <summary>
        /// 门磁状态 
        /// </summary> 
        public byte DoorStatus;

        /// <summary>
        /// The ver.
        /// </summary> 
        public byte Ver;

        /// <summary>
        /// The online.
        /// </summary> 
        public bool Online;

        /// <summary>
        /// The t model.
        /// </summary> 
        public byte TModel;

        /// <summary>
        /// The t 1.
        /// </summary> 
        public float T1;

        /// <summary>
        /// The t 2.
        /// </summary> 
        public float T2;

        /// <summary>
        /// The h 1.
        /// </summary> 
        public float H1;

        /// <summary>
        /// The h 2.
        /// </summary> 
        public float H2;
    }
    #endregion
}

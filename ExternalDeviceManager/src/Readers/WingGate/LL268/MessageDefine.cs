/*
 * Declares the fixed memory layouts that are marshalled between managed code and native calls. The
 * nested structs are plain data with no behaviour. Those marked StructLayout with ByValArray
 * fields embed fixed-length byte buffers inline, so each struct's size and field offsets follow
 * from the declared order and SizeConst values.
 */
using System;
using System.Runtime.InteropServices;


namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    /// <summary>
    /// The outer class only groups the nested types, and its constructor sets no state.
    /// </summary>
    public class MessageDefine
    {
        /// <summary>
        /// Has the same three Int32 fields as ll_indata, so each takes 12 bytes with the default
        /// sequential layout and the two can carry identical data.
        /// </summary>
        public struct WiegandData
        {
            public Int32 updown;
            public Int32 index;
            public Int32 value;
        }
        /// <summary>
        /// Every field is a byte array, so there is no padding and the struct spans 1302 bytes
        /// (32+4+6+18+72+38+32+18+18+38+2+1024); the field order must not change or every later
        /// offset shifts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ll_SFZCardData
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Sex;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] Nation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public byte[] Born;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 72)]
            public byte[] Address;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public byte[] IDCardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] GrantDept;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public byte[] UserLifeBegin;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public byte[] UserLifeEnd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public byte[] reserved;
            /// <summary>
            /// The 1024-byte pic buffer follows this two-byte field; no byte order for combining
            /// the two bytes is shown in this code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] piclen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public byte[] pic;
        }
        /// <summary>
        /// The whole card struct is embedded inline first, so cardid starts at offset 1302 and the
        /// struct totals 1310 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct ll_SFZCardData_ID
        {
            public ll_SFZCardData card;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] cardid;
        }
        public struct ll_indata
        {
            public Int32 updown;
            public Int32 index;
            public Int32 value;
        }
        /// <summary>
        /// Six consecutive Int32 values, 24 bytes.
        /// </summary>
        public struct ll_intime
        {
            public Int32 in1;
            public Int32 in2;
            public Int32 in3;
            public Int32 in4;
            public Int32 in5;
            public Int32 in6;
        }

        /// <summary>
        /// Offsets: sn at 12, the six UInt16 date fields from 52 to 62, iost at 64, for 68 bytes in
        /// all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ll_iorec
        {
            public Int32 rd;
            public Int32 pid;
            public Int32 cr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] sn;
            public Int32 xf;
            public Int32 ye;
            public UInt16 year;
            public UInt16 month;
            public UInt16 day;
            public UInt16 hour;
            public UInt16 minute;
            public UInt16 sec;
            public Int32 iost;
        }
        /// <summary>
        /// Here year is an Int32 at offset 80, unlike the two-byte year in ll_iorec, so the date
        /// parts of the two records are not interchangeable; the struct totals 100 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ll_per
        {
            public Int32 opt;
            public Int32 pid;
            public Int32 cr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] sn;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] gh;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] xm;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] dept;
            public Int32 year;
            public UInt16 month;
            public UInt16 day;
            public Int32 kmqx;
            public Int32 app;
            public Int32 zc;
        }
        public struct ll_peropt
        {
            public Int32 pid;
            public Int32 optret;
        }

        public struct ll_rlytime
        {
            public Int32 opentime;
            public Int32 closetime;
        }


        /// <summary>
        /// The four single-byte fields fill offsets 4 to 7, so rs485 sits at 8 and the struct is 12
        /// bytes.
        /// </summary>
        public struct ll_serialenv
        {
            public Int32 bandRate;
            public byte dataBits;
            public byte parity;
            public byte stopBits;
            public byte dev;
            public Int32 rs485;
        }
        public struct ll_wgtime
        {
            public Int32 wgcd;
            public Int32 wgtype;
            public Int32 tmcd;
            public Int32 tmtype;
            public Int32 sfzcd;
            public Int32 sfztype;
        }
        /// <summary>
        /// Eight UInt16 fields in Win32 SYSTEMTIME order, with wDayOfWeek placed before wDay.
        /// </summary>
        public struct systemtime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMiliseconds;
        }
        public MessageDefine()
        {
        }
    }
}

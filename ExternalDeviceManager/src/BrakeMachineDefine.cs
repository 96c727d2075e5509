/*
 * Holds the numeric codes, data layouts and display helpers used to talk to an access-control
 * controller. The INERR_ constants are event codes carried in uploaded records. The MC_, APP_ and
 * ZC_ constants are bit values for card fields. The EvenInfo_ constants number commands and
 * replies. The structs mirror controller data blocks field by field. GetIds and ShowReco both take
 * an array of uploaded Tupreco records plus a count, and sort each record with the same test on
 * its st code. That test decides whether the card internal code or the card number identifies the
 * record, so both helpers stay consistent only while their conditions match.
 */
using System.Runtime.InteropServices;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager
{
    public class BrakeMachineDefine
    {
        //事件定义
        public const byte INERR_JRCNEXITS = 1;     //插入事件 卡已存在
        public const byte INERR_WCCNEXITS = 2;    //插入事件 卡不存在
        public const byte INERR_DISABLE = 3;     //插入事件 卡片已禁用
        public const byte INERR_YXQ = 4;     //插入事件 卡到期
        public const byte INERR_KMQX = 5;     //插入事件 无控制器区域权限
        public const byte INERR_TZON = 6;     //插入事件 无效时区
        public const byte INERR_CFJR = 7;     //插入事件 重复进入
        public const byte INERR_CFWC = 8;     //插入事件 重复外出
        public const byte INERR_GRPASS = 9;     //插入事件 个人密码错误
        public const byte INERR_MQPASS = 10;    //插入事件 控制器密码错误
        public const byte INERR_JROK = 11;    //插入事件 正常进入
        public const byte INERR_WCOK = 12;    //插入事件 正常外出
        public const byte INERR_GRPSTOUT = 13;    //插入事件 等待控制器返回超时
        public const byte INERR_MQPSTOUT = 14;    //插入事件 等待控制器返回超时
        public const byte INERR_ADDC = 15;    //插入事件 发卡
        public const byte INERR_DELC = 16;    //插入事件 删除卡  
        public const byte INERR_ADDCNOSPA = 17;    //插入事件 空间不足   
        public const byte INERR_FKQ = 18;    //插入事件 发卡器读卡     
        public const byte INERR_ANKM = 19;    //插入事件 按钮开门     
        public const byte INERR_MCBJQD = 20;    //插入事件 门磁报警启动 
        public const byte INERR_MCBJGB = 21;    //插入事件 门磁报警关闭
        public const byte INERR_TM = 22;      //插入事件 条码进入  

        //与控制器通讯:控制及联网操作
        public struct TConCs
        {
            /// <summary>
            /// No StructLayout attribute is given, so these structs use the default sequential
            /// layout. Field order and field types therefore fix how controller data maps onto them
            /// when marshaled, and reordering or retyping any field shifts every field after it.
            /// </summary>
            public ushort cxys;          //持续延时
            public ushort kmcxys;        //控制延时
            public ushort sktout;        //刷卡等待时间
            public ushort pstout;        //密码等待时间
            public ushort kmtout;        //开门等待时间
            public ushort bjtout;        //报警等待时间
            public byte mc;           //门磁
            public byte mck;          //门磁控制
            public ushort mcqdtout;      //门磁启动
            public ushort mcbjtout;      //门磁报警
            public byte hw;           //红外传感器
            public byte hwk;          //红外传感器控制
            public ushort hwqdtout;      //红外传感器启动
            public ushort hwbjtout;      //红外传感器报警
        }
        public struct TDateTime
        {
            /// <summary>
            /// These are eight 16-bit fields with the same names and order as the Win32 SYSTEMTIME
            /// structure.
            /// </summary>
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        //卡修改
        public struct Tdcmodi
        {
            public ushort opt;           //操作
            public ushort cbh;           //卡编号
            public int cnm;           //卡内码
            /// <summary>
            /// Each bit stands for one controller region, so a value of 0x03 grants regions 1 and
            /// 2.
            /// </summary>
            public byte ckmqx;           //控制区域权限,按位表达，如第0位：控制器1区域全权，
            public ushort cpass;         //密码
            public byte capp;           //控制应用，C_YXQYJ:有效期验尽开防盗;C_ADV:高级权限;C_DISABLE:禁用;
            /// <summary>
            /// The 0x40 bit here is the same value as ZC_IN (64) defined below, and ZC_OUT is 0.
            /// </summary>
            public byte czc;            //ADD_CZC=0x40   1:在区   0:未在区
            /// <summary>
            /// The year is a 16-bit value, while month and day are single bytes.
            /// </summary>
            public ushort year;          //有效截至年月日
            public byte month;
            public byte day;
        }
        public struct Ttzonmodiret
        {
            public byte bh;                     //时区编号
            public byte cret;                   //0:成功 1:失败
        }
        public struct tdcmodiret
        {
            public ushort cbh;                   //卡编号
            public byte cret;                  //0:成功 1:失败
        }
        //记录上传
        public struct Tupreco
        {
            public ushort cbh;            //卡编号
            public int cnm;            //卡内码
            /// <summary>
            /// GetIds and ShowReco compare this code against both INERR_ and EvenInfo_ constants.
            /// Values 1, 2, 18, 19, 20, 21 and 22 make the record identified by cnm; all other
            /// values use cbh.
            /// </summary>
            public byte st;				  //事件
            /// <summary>
            /// ShowReco reads bit 7 (0x80) as the online flag and the low four bits as the reader
            /// number. For example, 0x83 is shown as online reader 3, and bits 4 to 6 are ignored.
            /// </summary>
            public byte rbh;              //读卡器号        
            public short year;            //年月日
            public byte month;
            public byte day;
            public byte hour;             //时分秒
            public byte minute;
            public byte second;
        }

        //通讯端口设置
        public struct TmyIpInfo       //控制器IP信息
        {
            public ushort verinfo;  // version heigh 8 8=01 version low 8 8=01
            public uint my_ip;        // IP
            public uint sin_mask;     // 掩码
            public uint gateway1;     // 网关1
            public uint gateway2;     // 网关2
            public uint svr_ip;       // 被连接IP
            public ushort svr_port;     // 被连接端口号
            public ushort my_id;        // 控制器编号
            public byte bootdhcp;      // 是否自动取得IP 1:是 0:否
            /// <summary>
            /// ByValArray with SizeConst 20 makes azwz marshal as 20 bytes stored inline in the
            /// struct, not as a pointer. A default-constructed struct leaves the array null until
            /// one is assigned.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.U1)]
            public byte[] azwz;
        }

        //读卡器定义及通讯定义
        public struct Treader
        {
            public byte bh;      //读卡器号
            public byte initok;  //初始化成功，为1成功
            /// <summary>
            /// The serial number is marshaled as 8 inline bytes, in the same way as azwz above.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
            public byte[] xh;       //序列号
            public byte od;       //读卡器版本
            public byte errod;    //通讯错误时显示的版本，为0时又变成od的版本
            public ushort mqps;     //门区密码
            public byte cfjc;     //刷卡重复检查
            public byte ext1;
            public byte ext2;
            public byte ext3;
        }

        /// <summary>
        /// MC_NM through MC_ZC are single bits (1 to 32), so they can be ORed together. MC_NEW,
        /// 255, has all eight low bits set, and MC_DEL is zero.
        /// </summary>
        public const ushort MC_DEL = 0;		//删除卡片
        public const ushort MC_NEW = 255;		//新增卡片
        public const ushort MC_NM = 1;		//卡内码
        public const ushort MC_KMQX = 2;		//控制区域
        public const ushort MC_PASS = 4;		//密码
        public const ushort MC_APP = 8;		//应用选项
        public const ushort MC_YXQ = 16;		//有效期
        public const ushort MC_ZC = 32;		//在线 
        /// <summary>
        /// These APP_ values are single bits 0x10 to 0x80, the upper four bits of a byte such as
        /// Tdcmodi.capp, so several can be combined.
        /// </summary>
        public const byte APP_YXQYJ = 16;		//有效期验尽开放盗
        public const byte APP_ADV = 32;		//高级权限
        public const byte APP_DISABLE = 64;		//禁用
        public const byte APP_ADDCARD = 128;		//增加新卡
        public const byte ZC_IN = 64;		//在区
        public const byte ZC_OUT = 0;		//未在区

        //事件定义
        public const int EvenInfo_ReadNextRecord = 1;  //记录读取下笔
        public const int EvenInfo_ReadRecord = 2;  //读取记录
        public const int EvenInfo_AutoUp = 8;   //自动上传
        public const int EvenInfo_EnterUpRecord = 3;  //确定上传记录
        public const int EvenInfo_CancelUpRecord = 4;  //取消读取记录
        public const int EvenInfo_SetAutoUpRecord = 5;  //设置自动上传
        public const int EvenInfo_SetGetUpRecord = 6;  //设置控制器不保存
        public const int EvenInfo_DelAllRecord = 7;  //全部记录删除
        public const int EvenInfo_OpenRlyByBh = 20; //读取控制器选中读卡器号 
        public const int EvenInfo_CloseRlyByBh = 21;  //保存选号
        public const int EvenInfo_OpenRlyByRd = 22;  //读选项
        public const int EvenInfo_CloseRlyByRd = 23;  //保存选项
        public const int EvenInfo_CardOpt = 30;   //卡片操作
        public const int EvenInfo_ReadCardByBh = 31;   //读卡片
        public const int EvenInfo_ReadCardByNm = 32;   //读卡片  
        public const int EvenInfo_DelAllCard = 33;   //全部卡片删除 
        public const int EvenInfo_TimeZonOpt = 40;   //时区操作
        public const int EvenInfo_ReadZon = 41;   //读时区
        public const int EvenInfo_AppOpt = 42;   //应用操作
        public const int EvenInfo_ReadApp = 43;   //读应用
        public const int EvenInfo_ReaderOpt = 44;   //读卡器操作
        public const int EvenInfo_ReadReader = 45;   //读读卡器
        public const int EvenInfo_CsOpt = 46;   //选项操作
        public const int EvenInfo_ReadCs = 47;   //读选项
        public const int EvenInfo_TestConLink = 60;   //通讯测试链接
        public const int EvenInfo_ConTestLink = 61;   //通讯测试回复 
        public const int EvenInfo_GetConSoftVer = 70;   //读控制器软件版本
        public const int EvenInfo_GetMaxCardCou = 71;   //读最大卡容量.发卡空间
        public const int EvenInfo_GetCardCou = 72;   //读当前卡容量
        public const int EvenInfo_GetRecoCou = 73;   //读记录容器.记录空间
        public const int EvenInfo_GetConDateTime = 74;   //读控制器时间
        public const int EvenInfo_SetConDateTime = 75;   //设置控制器时间
        public const int EvenInfo_GetConIPInfoB = 76;   //读控制器IP
        public const int EvenInfo_SetConIPInfo = 77;   //设置控制器IP   
        public const int EvenInfo_SetConComCS = 80;  //设置IP和串行口参数 
        public const int EvenInfo_Sign = 90;  //签到 
        public const int EvenInfo_InvSign = 91;  //签退 
        public const int EvenInfo_UpTM = 96;  //上传条码
        public const int EvenInfo_UpTMCom1 = 97;  //上传条码
        public const int EvenInfo_WriteConCom = 98;  //控制器串口写入

        /// <summary>
        /// Turns a bitmask into an 8-character string with one position per bit. A set bit i shows
        /// the digit i+1 and a clear bit shows a space.
        /// </summary>
        public static string ShowSign(byte signData)
        {
            var sret = "";
            // For example, 0x05 has bits 0 and 2 set, giving "1 3" followed by five spaces, and 0
            // gives eight spaces.
            for (var i = 0; i < 8; i++)
                if ((signData & (1 << i)) != 0)
                    sret = sret + (i + 1).ToString();
                else
                    sret = sret + " ";
            return sret;
        }

        //返回记录中的标识列表
        public static System.Collections.Generic.IList<long> GetIds(Tupreco[] rec, byte cou)
        {
            // Reads only the first cou entries, so cou must not exceed rec.Length or indexing
            // throws. Zero gives an empty list.
            var ids = new System.Collections.Generic.List<long>();
            for (var i = 0; i < cou; i++)
            {
                // The matching codes are 1, 2, 18, 19, 20, 21 and 22. This set must match the one
                // in ShowReco.
                if (rec[i].st == EvenInfo_OpenRlyByRd || rec[i].st == EvenInfo_ReadNextRecord || rec[i].st == EvenInfo_ReadRecord ||
                    rec[i].st == INERR_FKQ || rec[i].st == EvenInfo_OpenRlyByBh || rec[i].st == EvenInfo_CloseRlyByBh ||
                    rec[i].st == INERR_ANKM)
                {
                    // Linear Contains keeps each id once, in order of first appearance. Card
                    // internal codes (int) and card numbers (ushort) both widen to long and share
                    // one list, so equal values from the two kinds collapse into one entry.
                    if (!ids.Contains(rec[i].cnm))
                        ids.Add(rec[i].cnm);

                }
                else
                {
                    if (!ids.Contains(rec[i].cbh))
                        ids.Add(rec[i].cbh);
                }
            }

            return ids;
        }
        /// <summary>
        /// Builds one text line per record for the first cou entries. Each line holds the
        /// identifier, online or offline reader, date and time, and an event label.
        /// </summary>
        public static string ShowReco(Tupreco[] rec, byte cou)
        {
            var sret = "";
            // The increment appends "\n" after every record, including the last, so cou 0 returns
            // an empty string.
            for (var i = 0; i < cou; i++, sret += "\n")
            {
                // This is the same code set as GetIds, choosing the internal code over the card
                // number. D10 pads to ten digits, for example 42 becomes 0000000042.
                if (rec[i].st == EvenInfo_OpenRlyByRd || rec[i].st == EvenInfo_ReadNextRecord || rec[i].st == EvenInfo_ReadRecord ||
                    rec[i].st == INERR_FKQ || rec[i].st == EvenInfo_OpenRlyByBh || rec[i].st == EvenInfo_CloseRlyByBh ||
                    rec[i].st == INERR_ANKM)
                    sret = sret + "      卡内码:" + rec[i].cnm.ToString("D10");
                else
                    sret = sret + "      卡编号:" + rec[i].cbh.ToString("D10");
                // Only bit 7 of rbh picks the online or offline text.
                if ((rec[i].rbh & 0x80) != 0)
                    sret += SR.GetResource(" 联机 读卡器:");
                else
                    sret += " 脱机 读卡器:";
                // The low nibble gives reader numbers 0 to 15.
                sret += (rec[i].rbh & 0xF).ToString();
                // Year, month and day are zero-padded to 4, 2 and 2 digits, so the date part has a
                // fixed width.
                sret = sret + " 时间:" + rec[i].year.ToString("D4") + "-" + rec[i].month.ToString("D2") + "-" + rec[i].day.ToString("D2") + " ";
                sret = sret + rec[i].hour.ToString("D2") + ":" + rec[i].minute.ToString("D2") + ":" + rec[i].second.ToString("D2");
                // Value 22 is both INERR_TM and EvenInfo_OpenRlyByRd. Such a record therefore
                // prints the internal code above and the barcode-entry label here.
                switch (rec[i].st)
                {
                    case EvenInfo_ReadNextRecord:
                        sret += SR.GetResource(" 未注册卡(进)");
                        break;
                    case EvenInfo_ReadRecord:
                        sret += SR.GetResource(" 未注册卡(出)");
                        break;
                    case INERR_DISABLE:
                        sret += " 卡片停用";
                        break;
                    case INERR_YXQ:
                        sret += " 有效期过";
                        break;
                    case INERR_KMQX:
                        sret += " 无门区权限";
                        break;
                    case INERR_TZON:
                        sret += " 无效时区";
                        break;
                    case INERR_CFJR:
                        sret += " 重复进入";
                        break;
                    case INERR_CFWC:
                        sret += " 重复外出";
                        break;
                    case INERR_GRPASS:
                        sret += " 个人密码错误";
                        break;
                    case INERR_MQPASS:
                        sret += " 门区密码错误";
                        break;
                    case INERR_JROK:
                        sret += " 正常进入";
                        break;
                    case INERR_WCOK:
                        sret += " 正常外出";
                        break;
                    case INERR_GRPSTOUT:
                        sret += " 个人密码超时";
                        break;
                    case INERR_MQPSTOUT:
                        sret += " 门区密码超时";
                        break;
                    case INERR_ADDC:
                        sret += " 发卡";
                        break;
                    case INERR_DELC:
                        sret += " 删除卡";
                        break;
                    case INERR_ADDCNOSPA:
                        sret += " 无空间";
                        break;
                    case INERR_FKQ:
                        sret += " 发卡器";
                        break;
                    case INERR_ANKM:
                        sret += " 按钮开门";
                        break;
                    case INERR_MCBJQD:
                        sret += " 门磁报警启动";
                        break;
                    case INERR_MCBJGB:
                        sret += " 门磁报警关闭";
                        break;
                    case INERR_TM:
                        sret += " 条码进入";
                        break;
                    // This covers any st outside 1 to 22, such as 0.
                    default:
                        sret += " 未知";
                        break;
                }
            }

            return sret;
        }
    }
}

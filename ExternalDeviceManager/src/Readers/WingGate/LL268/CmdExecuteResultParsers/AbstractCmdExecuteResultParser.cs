/*
 * Base class for parsers that turn an LL268 reply or push message into a ParseResult. Each
 * subclass passes the command codes it handles to the constructor, and the factory indexes it
 * under those codes. It then implements TryParse, which reads the message data through
 * ReaderInterface.GetData using the ref header fields. Two helpers are shared: Add offsets an
 * unmanaged pointer, and Get_IoSt maps a record status code to localized text.
 */
using System;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers
{
    /// <summary>
    /// 返回指令结果解析基类
    /// </summary>
    public abstract class AbstractCmdExecuteResultParser
    {
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="m"></param>
        /// <param name="cmd"></param>
        /// <param name="tag"></param>
        /// <param name="devid"></param>
        /// <param name="dataLenght"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public abstract bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght,
            out ParseResult result);

        /// <summary>
        /// The array is stored as given. A parser built with an empty array is never indexed by the
        /// factory.
        /// </summary>
        protected AbstractCmdExecuteResultParser(ushort[] cmd)
        {
            this.SupportCmds = cmd;
        }

        /// <summary>
        /// 支持的指令
        /// </summary>
        public ushort[] SupportCmds { get; private set; }

        #region  工具函数


        /// <summary>
        /// 地址叠加运算（ptr+offset)
        /// </summary>
        /// <param name="ptr"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected IntPtr Add(IntPtr ptr, int offset)
        {
            IntPtr com = IntPtr.Zero;
            // IntPtr.Size picks 64-bit or 32-bit arithmetic so the sum fits the process pointer
            // width; for example 0x1000 plus 0x40 gives 0x1040 either way.
            if (IntPtr.Size == 8)
            {
                com = new IntPtr(ptr.ToInt64() + offset);
            }
            else
            {
                com = new IntPtr(ptr.ToInt32() + offset);
            }
            return com;
        }


        /// <summary>
        /// Codes 1, 2 and 3 map to their own resource strings. Any other value, including 0 or a
        /// negative number, falls to the unknown-status resource.
        /// </summary>
        protected string Get_IoSt(int iost)
        {
            switch (iost)
            {
                case 1:
                    return SR.GetResource("卡未激活");
                case 2:
                    return SR.GetResource("余额不足");
                case 3:
                    return SR.GetResource("正常进/出");

                default:
                    return SR.GetResource("未知状态");
            }

        }
        #endregion

    }
}

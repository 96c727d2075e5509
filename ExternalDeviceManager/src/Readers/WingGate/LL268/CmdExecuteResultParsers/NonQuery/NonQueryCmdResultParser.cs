/*
 * Parsers for device command results that carry only a return code. Each subclass passes a display
 * name and the command IDs it handles to NonQueryCmdResultParser. That base reads the result
 * through ReaderInterface.GetData using the message's WParam and, when the call returns 0, builds
 * a ParseResult holding the command's return value and one formatted text line. The ping parser
 * derives from AbstractCmdExecuteResultParser directly, passes no output buffer, and reports no
 * payload.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.NonQuery
{
    /// <summary>
    /// One parser serves three delete commands, so the display name lists all three.
    /// </summary>
    public class DeleteCmdResultParser : NonQueryCmdResultParser
    {
        public DeleteCmdResultParser() : base("LL_DeleteAll/DeleteFile/W", new ushort[] { Cmds.CMD_DELETEALL, Cmds.CMD_DELETEFILE, Cmds.CMD_DELETEFILEW })
        {
        }
    }
    public class DeleteRecordCmdResultParser : NonQueryCmdResultParser
    {
        public DeleteRecordCmdResultParser() : base("LL_DeleteReco", new ushort[] { Cmds.CMD_DELRECO })
        {
        }
    }
    public class GetEnterRecordCountCmdResultParser : NonQueryCmdResultParser
    {
        public GetEnterRecordCountCmdResultParser() : base("LL_EnterReco", new ushort[] { Cmds.CMD_ENTRECO })
        {
        }
    }
    public class SetIpCmdResultParser : NonQueryCmdResultParser
    {
        public SetIpCmdResultParser() : base("LL_SetIPW", new ushort[] { Cmds.CMD_SETIPW })
        {
        }
    }
    public class WriteSerialCmdResultParser : NonQueryCmdResultParser
    {
        public WriteSerialCmdResultParser() : base("LL_WriteSerial", new ushort[] { Cmds.CMD_WRITESERIAL })
        {
        }
    }

    public class GetMaxRecordCountCmdResultParser : NonQueryCmdResultParser
    {
        public GetMaxRecordCountCmdResultParser() : base("LL_GetMaxRecoCount", new ushort[] { Cmds.CMD_GETMAXRECO })
        {
        }
    }
    public class GetRecordCountCmdResultParser : NonQueryCmdResultParser
    {
        public GetRecordCountCmdResultParser() : base("LL_GetRecoCount", new ushort[] { Cmds.CMD_GETRECOCOU })
        {
        }
    }

    /// <summary>
    /// Shared logic for result-only commands; a subclass supplies just CmdName and its command list
    /// to the base constructor.
    /// </summary>
    public abstract class NonQueryCmdResultParser : AbstractCmdExecuteResultParser
    {
        protected NonQueryCmdResultParser(string cmdName, ushort[] cmds) : base(cmds)
        {
            CmdName = cmdName;
        }

        public string CmdName { get; private set; }

        /// <summary>
        /// GetData returning 0 is the success test; ret is the command's own result code written by
        /// the device, which is a separate value. Tag, devid and dataLenght are passed by ref, so
        /// any values GetData writes flow into the ParseResult.
        /// </summary>
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            var sbuilder = new StringBuilder();
            int ret;
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, out ret) == 0)
            {
                // The format string is localized first, so a translation must keep placeholders
                // {0} to {2}. The name is left-aligned in 20 columns: "LL_SetIPW" (9 chars) gets
                // 11 spaces, then two spaces, then ret, such as 0.
                sbuilder.AppendLine(string.Format(SR.GetResource("{0,-20}{1} {2}(0=成功执行)"), CmdName, " ", ret));
                result = new ParseResult(m, cmd, tag, devid, dataLenght, ret, sbuilder.ToString(), null);
                return true;
            }
            // A non-zero GetData return produces no result and false.
            result = null;
            return false;
        }
    }

    public class OpenRelayCmdResultParser : NonQueryCmdResultParser
    {
        /// <summary>
        /// Unlike the other subclasses, this display name is localized text, resolved once when the
        /// parser is constructed. One parser covers the five relay commands.
        /// </summary>
        public OpenRelayCmdResultParser() : base(SR.GetResource("继电器函数返回"), new ushort[] { Cmds.CMD_OPENRLY, Cmds.CMD_OPENRLYCNT, Cmds.CMD_CLOSERLY, Cmds.CMD_OPENRLY2, Cmds.CMD_OPENRLY_CNT })
        {
        }
    }
    public class PlaySoundCmdResultParser : NonQueryCmdResultParser
    {
        public PlaySoundCmdResultParser() : base("LL_PlaySound", new ushort[] { Cmds.CMD_PLAYSOUND, Cmds.CMD_PLAYSOUNDW })
        {
        }
    }
    public class ShowXmlCmdResultParser : NonQueryCmdResultParser
    {
        public ShowXmlCmdResultParser() : base("LL_ShowXml", new ushort[] { Cmds.CMD_SHOWXML, Cmds.CMD_SHOWXMLW })
        {
        }
    }
    public class UpdateXmlFileCmdResultParser : NonQueryCmdResultParser
    {
        public UpdateXmlFileCmdResultParser() : base("LL_UpdateXmlFile", new ushort[] { Cmds.CMD_UPDATEXMLFILE })
        {
        }
    }

    public class SetDateTimeCmdResultParser : NonQueryCmdResultParser
    {
        public SetDateTimeCmdResultParser() : base("LL_SetDateTime", new ushort[] { Cmds.CMD_SETDATETIME })
        {
        }
    }
    public class SetWgTimeCmdResultParser : NonQueryCmdResultParser
    {
        public SetWgTimeCmdResultParser() : base("LL_SetWGTime", new ushort[] { Cmds.CMD_SETWGTIME })
        {
        }
    }
    public class PingCmdResultParser : AbstractCmdExecuteResultParser
    {
        public PingCmdResultParser() : base(new ushort[] { Cmds.CMD_PING })
        {
        }

        /// <summary>
        /// IntPtr.Zero is passed as the output buffer, so no payload is read and the ParseResult
        /// data is null.
        /// </summary>
        public override unsafe bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            var sbuilder = new StringBuilder();
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, IntPtr.Zero) == 0)
            {
                // The printed code is the constant 0 and is never read from the device; reaching
                // this line only means GetData returned 0.
                sbuilder.AppendLine(string.Format("{0,-20}{1} {2}(0=成功执行)", "LL_Ping", " ", 0));
                result = new ParseResult(m, cmd, tag, devid, dataLenght, null, sbuilder.ToString(), null);
                return true;
            }
            result = null;
            return false;
        }
    }
}

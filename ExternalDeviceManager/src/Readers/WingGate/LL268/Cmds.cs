/*
 * Gathers numeric constants for a gate controller: window-message values, socket event flags, a
 * record limit and ushort command codes grouped by range. The class contains no logic. These are
 * compile-time constants, so their values are copied into the code that uses them, and changing
 * one means rebuilding that code too.
 */
namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    public class Cmds
    {
        public const int WM_USER = 0x0400;//1024
        /// <summary>
        /// LL_MSG is WM_USER plus 100, which is 1124.
        /// </summary>
        public const int LL_MSG = WM_USER + 100;
        public const int UPMAXRECO = 40;
        /// <summary>
        /// The FD_ values are single bits (1, 2, 8, 16, 32) and can be combined with bitwise OR;
        /// FD_READ | FD_CLOSE is 0x21.
        /// </summary>
        public const int FD_READ = 0x001;
        public const int FD_WRITE = 0x002;
        public const int FD_ACCEPT = 0x008;
        public const int FD_CONNECT = 0x010;
        public const int FD_CLOSE = 0x020;
        /// <summary>
        /// Command codes are grouped by range. For example, 10000 to 10040 are the ping and
        /// date-time codes, 15000 to 15070 the RECO codes and 15100 to 15130 the PER codes.
        /// </summary>
        public const ushort CMD_PING = 10000;
        public const ushort CMD_GETDATETIME = 10030;
        public const ushort CMD_SETDATETIME = 10040;
        public const ushort CMD_OPENRLY = 11000;
        public const ushort CMD_OPENRLYCNT = 11010;
        public const ushort CMD_CLOSERLY = 11020;
        public const ushort CMD_OPENRLY2 = 11030;
        public const ushort CMD_OPENRLY_CNT = 11040;
        public const ushort CMD_DELETEALL = 12000;
        public const ushort CMD_DELETEFILE = 12010;
        public const ushort CMD_DELETEFILEW = 12020;
        public const ushort CMD_PLAYSOUND = 12200;
        public const ushort CMD_PLAYSOUNDW = 12210;
        public const ushort CMD_INDATA = 12300;
        public const ushort CMD_WGDATA = 12360;
        /// <summary>
        /// The S1 to S4 variants of a command take consecutive values, so CMD_S1DATA + 3 equals
        /// CMD_S4DATA. The same holds for the SFZ and SFZ_ID groups.
        /// </summary>
        public const ushort CMD_S1DATA = 12400;
        public const ushort CMD_S2DATA = 12401;
        public const ushort CMD_S3DATA = 12402;
        public const ushort CMD_S4DATA = 12403;
        public const ushort CMD_S1SFZ = 12500;
        public const ushort CMD_S2SFZ = 12501;
        public const ushort CMD_S3SFZ = 12502;
        public const ushort CMD_S4SFZ = 12503;//12503
        public const ushort CMD_S1SFZ_ID = 12510;
        public const ushort CMD_S2SFZ_ID = 12511;
        public const ushort CMD_S3SFZ_ID = 12512;
        public const ushort CMD_S4SFZ_ID = 12513;
        public const ushort CMD_WRITESERIAL = 12600;
        public const ushort CMD_SETSERIALENV = 12700;
        public const ushort CMD_GETSERIALENV = 12710;
        public const ushort CMD_SHOWXML = 13000;
        public const ushort CMD_SHOWXMLW = 13010;
        public const ushort CMD_UPDATEXMLFILE = 13100;
        public const ushort CMD_SETINTIME = 14000;
        public const ushort CMD_GETINTIME = 14002;
        public const ushort CMD_SETRLYTIME = 14100;
        public const ushort CMD_GETRLYTIME = 14102;
        public const ushort CMD_SETWGTIME = 14150;
        public const ushort CMD_GETWGTIME = 14152;
        public const ushort CMD_SETIP = 14200;
        public const ushort CMD_SETIPW = 14202;

        /// <summary>
        /// Codes within the RECO group are spaced by 10, from 15000 to 15070.
        /// </summary>
        public const ushort CMD_GETRECO = 15000;
        public const ushort CMD_ENTRECO = 15010;
        public const ushort CMD_SETAUTOUPRECO = 15020;
        public const ushort CMD_DELRECO = 15030;
        public const ushort CMD_GETRECOCOU = 15040;
        public const ushort CMD_SETRECOPOS = 15050;
        public const ushort CMD_GETRECOPOS = 15060;
        public const ushort CMD_GETMAXRECO = 15070;
        
        public const ushort CMD_DELPER = 15100;
        public const ushort CMD_GETPERCOU = 15110;
        public const ushort CMD_GETMAXPER = 15120;
        public const ushort CMD_EDITPER = 15130;
        public const ushort CMD_FINGERDATA = 16000;

    }
}

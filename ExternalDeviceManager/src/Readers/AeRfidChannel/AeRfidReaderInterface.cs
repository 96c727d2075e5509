/*
 * Declares the native reader library's StdCall entry points and the callback signature. In use, a
 * handle comes from RDR_Open, gets event callbacks from RDR_SetEventHandler, starts buffered
 * collection, is walked for tag reports, drives outputs through an operation list, and is later
 * stopped and closed with RDR_Close.
 */
namespace ExternalDeviceManager.Readers.AeRfidChannel
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Signature the native reader library calls back with; instances passed to it must stay
    /// referenced.
    /// </summary>
    public delegate void RFID_EVENT_CALLBACK_NEW(UIntPtr inParam, UIntPtr wparam, UIntPtr lparam);

    /// <summary>
    /// Takes only two pointer-sized arguments, unlike RFID_EVENT_CALLBACK_NEW, which also passes
    /// inParam first.
    /// </summary>
    public delegate void RFIDLIB_EVENT_CALLBACK(UIntPtr wparam, UIntPtr lparam);

    /// <summary>
    /// P/Invoke declarations of the AE Gxxx channel reader library (rfidlib_reader.dll, a vendor
    /// DLL). Where the library is missing (e.g. off Windows) the first call throws
    /// DllNotFoundException, which the callers catch.
    /// </summary>
    public static class AeRfidReaderInterface
    {
        private const string ReaderLib = "rfidlib_reader.dll";

        /// <summary>
        /// Seek codes for RDR_GetTagDataReport: 0 starts at the first buffered report and 1 moves
        /// to the next.
        /// </summary>
        public const byte RFID_SEEK_FIRST = 0;
        public const byte RFID_SEEK_NEXT = 1;

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_LoadReaderDrivers(string drvpath);

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern uint RDR_GetLoadedReaderDriverCount();

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_GetLoadedReaderDriverOpt(uint idx, string option, StringBuilder valueBuffer, ref uint size);

        /// <summary>
        /// hrOut receives the handle; callers compare the int result with ResultCodes.Successed.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_Open(string connStr, ref UIntPtr hrOut);

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_Close(UIntPtr hr);

        /// <summary>
        /// The reader registers eventType 1 for tag data, 2 for errors and 3 for collection stop,
        /// each with methodType 2.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_SetEventHandler(UIntPtr hr, byte eventType, byte methodType, uint msg, UIntPtr hwnd, RFID_EVENT_CALLBACK_NEW callback, UIntPtr inParam);

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_BuffMode_StartReportCollection(UIntPtr hr);

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_BuffMode_StopReportCollection(UIntPtr hr);

        /// <summary>
        /// StopMonitor uses this, and the stop callback then runs RDR_BuffMode_StopReportCollection
        /// and RDR_Close.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_BuffMode_StopReportCollectionNoWait(UIntPtr hr);

        /// <summary>
        /// A zero handle ends the caller's report loop.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern UIntPtr RDR_GetTagDataReport(UIntPtr hr, byte seek);

        /// <summary>
        /// rawLen goes in as the buffer capacity and is read back as the count of raw bytes.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_ParseTagDataReportRaw(UIntPtr hTagReport, byte[] rawBuffer, ref uint rawLen);

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern UIntPtr RDR_CreateSetOutputOperations();

        /// <summary>
        /// outNo 3 and 4 are the red and green lights; durations are in milliseconds.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_AddOneOutputOperation(UIntPtr hOperas, byte outNo, byte outMode, uint outFrequency, uint outActiveDuration, uint outInactiveDuration);

        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern int RDR_SetOutput(UIntPtr hr, UIntPtr outputOpers);

        /// <summary>
        /// Frees the list from RDR_CreateSetOutputOperations once RDR_SetOutput returns.
        /// </summary>
        [DllImport(ReaderLib, CallingConvention = CallingConvention.StdCall)]
        public static extern void DNODE_Destroy(UIntPtr dn);
    }
}

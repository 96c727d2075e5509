using System.Runtime.InteropServices;
using System.Text;

namespace ExternalDeviceManager.Readers.InspiryQrcode
{
    /// <summary>
    /// P/Invoke declarations of the Inspiry QR scanner SDK (a vendor DLL). Where the DLL is missing
    /// (e.g. off Windows) each call throws DllNotFoundException, which InspiryQrcodeReader catches.
    /// </summary>
    public static class ReaderInterface
    {
        private const string ReaderLib = "InspiryReader.dll";

        /// <summary>
        /// 1 when a scanner is attached
        /// </summary>
        [DllImport(ReaderLib)]
        public static extern int GetDevice();

        [DllImport(ReaderLib)]
        public static extern bool StartDevice();

        [DllImport(ReaderLib)]
        public static extern void ReleaseDevice();

        [DllImport(ReaderLib)]
        public static extern void ReleaseLostDevice();

        [DllImport(ReaderLib)]
        public static extern void SetBarcode(bool enable);

        [DllImport(ReaderLib)]
        public static extern void SetQRable(bool enable);

        [DllImport(ReaderLib)]
        public static extern void SetDMable(bool enable);

        [DllImport(ReaderLib)]
        public static extern void SetBeepTime(int milliseconds);

        [DllImport(ReaderLib)]
        public static extern void GetDecodeString(StringBuilder decodeString);
    }
}

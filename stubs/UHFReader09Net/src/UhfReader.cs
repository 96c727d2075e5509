// Stand-in for the UHFReader09 UHF RFID reader SDK (vendor library, a device). Members are those
// ExternalDeviceManager UhfRfidReader calls. No reader can be attached to this machine, so opening always fails
// with NoReaderFound and nothing is ever inventoried.
namespace UHFReader09Net
{
    public static class UhfReader
    {
        public const int Successed = 0;

        public const int NoReaderFound = 0x30;

        /// <summary>
        /// Searches the serial ports for a reader; on success gives its port handle.
        /// </summary>
        public static int AutoOpenComPort(out int port, ref byte comAddr, out int portHandle)
        {
            port = 0;
            portHandle = -1;
            return NoReaderFound;
        }

        public static int CloseComPort(int portHandle)
        {
            return Successed;
        }

        /// <summary>
        /// Inventories the tags in the field: EPC bytes, each prefixed with its length byte.
        /// </summary>
        public static int Inventory(ref byte comAddr, byte[] epcList, out int totalLength, out int cardCount, int portHandle)
        {
            totalLength = 0;
            cardCount = 0;
            return NoReaderFound;
        }
    }
}

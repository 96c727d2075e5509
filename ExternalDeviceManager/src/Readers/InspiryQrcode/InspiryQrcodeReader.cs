/*
 * Drives a QR code reader through the static ReaderInterface calls. Each Recived call first makes
 * sure the device is connected and started. It then turns on barcode, QR and DM decoding, reads
 * one decoded string and turns decoding off again. Connection state lives in the inherited State
 * property: TryConnectReader sets it to Ready or Stop, and ReadData sets it to Error on an
 * exception. Ready decides whether the device is probed or re-opened, whether decoding is disabled
 * after a read, and whether the device is released on dispose. Opening, starting and releasing the
 * device go through UiHelper.SafeRunMethod with the main form.
 */
using System;
using System.Text;
using System.Threading;
using ExternalDeviceManager.Core;
using SignIn.Framework.Constants;

namespace ExternalDeviceManager.Readers.InspiryQrcode
{
    public class InspiryQrcodeReader : AbstrctExternalReader
    {
        private const int IntervalMilliseconds = 300;

        /// <summary>
        /// Releases any device handle left over before this instance opens one. A failure here is
        /// only written to the console, so construction still succeeds.
        /// </summary>
        public InspiryQrcodeReader(long monitorIntervalMilliseconds = 500)
            : base(monitorIntervalMilliseconds)
        {
            try
            {
                ReaderInterface.ReleaseLostDevice();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Returns the decoded text, or null when the reader cannot be connected or nothing was
        /// read. The failure message filled by TryConnectReader is not used here.
        /// </summary>
        protected override object Recived()
        {
            string connectFailedMessage;
            return TryConnectReader(out connectFailedMessage) ? ReadData() : null;
        }

        /// <summary>
        /// 尝试连接读卡器
        /// </summary>
        /// <param name="failedMessage"></param>
        /// <returns></returns>
        private bool TryConnectReader(out string failedMessage)
        {
            failedMessage = "";
            // Two paths follow. When not Ready, the device is opened and started. When already
            // Ready, it is only probed, and if it has gone the lost handle is released so the next
            // call takes the open path again. A GetDevice value of 1 counts as present.
            var result = State == ExternalDeviceState.Ready;
            if (!result)
            {
                try
                {
                    // result is assigned inside the delegate and read after SafeRunMethod returns.
                    UiHelper.SafeRunMethod(FrmMain.MainFrom, () =>
                    {
                        result = ReaderInterface.GetDevice() == 1;
                        if (result)
                        {
                            result = ReaderInterface.StartDevice();
                        }
                    });
                }
                catch (Exception ex)
                {
                    failedMessage = ex.Message;
                }
            }
            else
            {
                try
                {
                    result = ReaderInterface.GetDevice() == 1;
                    if (!result)
                    {
                        UiHelper.SafeRunMethod(FrmMain.MainFrom, ReaderInterface.ReleaseLostDevice);
                    }
                }
                catch (Exception ex)
                {
                    failedMessage = ex.Message;
                }
            }
            // Whichever path ran, the outcome is written back as Ready or Stop, and Stop sends the
            // next call down the open path.
            State = result ? ExternalDeviceState.Ready : ExternalDeviceState.Stop;
            return result;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        private string ReadData()
        {
            try
            {
                ReaderInterface.SetBarcode(true);
                ReaderInterface.SetQRable(true);
                ReaderInterface.SetDMable(true);
                ReaderInterface.SetBeepTime(100);
                // Gives the device 100 ms after decoding is enabled before the decoded string is
                // fetched.
                Thread.Sleep(100);
                // Setting Length to 1024 gives the native call a 1024-character buffer to write
                // into. The result is trimmed of whitespace, and an empty string becomes null.
                var dataReadStr = new StringBuilder { Length = 1024 };
                ReaderInterface.GetDecodeString(dataReadStr);
                var str = dataReadStr.ToString().Trim();
                return string.IsNullOrEmpty(str) ? null : str;

            }
            catch (Exception)
            {
                // Error rather than Stop means the finally block skips the disable calls, and
                // TryConnectReader takes the open path on the next poll.
                State = ExternalDeviceState.Error;
                return null;
            }
            finally
            {
                if (State == ExternalDeviceState.Ready)
                {
                    ReaderInterface.SetBarcode(false);
                    ReaderInterface.SetQRable(false);
                    ReaderInterface.SetDMable(false);

                }
            }
        }

        public override string DeviceName
        {
            get
            {
                // Fully qualified because both SignIn.Framework.Constants and
                // ExternalDeviceManager.Core supply a DeviceType name.
                return SignIn.Framework.Constants.DeviceType.QrcodeReader;
            }
        }

        public override Core.DeviceType DeviceType
        {
            get
            {
                return Core.DeviceType.InspiryQrcodeReader;
            }
        }

        /// <summary>
        /// Base disposal runs first. The device is released only on explicit disposal and only
        /// while Ready, and any exception from the release is swallowed so Dispose does not throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            try
            {
                if (disposing)
                {
                    if (State == ExternalDeviceState.Ready)
                    {
                        UiHelper.SafeRunMethod(FrmMain.MainFrom, ReaderInterface.ReleaseDevice);
                    }
                }
            }
            catch (Exception)
            {

            }


        }
    }
}

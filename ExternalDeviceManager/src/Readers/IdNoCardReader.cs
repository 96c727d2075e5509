/*
 * Polls an ID card reader through native calls on each monitor tick. Recived opens the reader when
 * it is not connected, fills nine text buffers and returns them as a CardInfo. It returns null
 * when there is no card, no code, or a card that was just reported. State records the connection
 * outcome, and any exception during a poll becomes the exception state instead of propagating.
 * StopMonitor closes the reader only when it is connected.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ExternalDeviceManager.Core;
using SignIn.Entity;

namespace ExternalDeviceManager.Readers
{
    /// <summary>
    /// 身份证阅读器：轮询读卡器SDK（厂商DLL IdCardReader.dll），读到的身份证信息以 CardInfo 上报。
    /// Without the vendor DLL (e.g. off Windows) every poll fails with DllNotFoundException, which
    /// is caught here: the state becomes DriveConnectionException and nothing is raised.
    /// </summary>
    public class IdNoCardReader : AbstrctExternalReader
    {
        private const string ReaderLib = "IdCardReader.dll";

        [DllImport(ReaderLib)]
        private static extern int OpenReader();//1：读卡器已连接

        [DllImport(ReaderLib)]
        private static extern int ReadCard(StringBuilder name, StringBuilder gender, StringBuilder folk, StringBuilder birthDay,
            StringBuilder code, StringBuilder address, StringBuilder agency, StringBuilder expireStart, StringBuilder expireEnd);//1：读到卡

        [DllImport(ReaderLib)]
        private static extern int CloseReader();

        /// <summary>
        /// Polls every 500 ms unless told otherwise.
        /// </summary>
        public IdNoCardReader(long monitorIntervalMilliseconds = 500)
            : base(monitorIntervalMilliseconds)
        {
        }

        protected override object Recived()
        {
            try
            {
                // OpenReader runs only while not connected, so once connected each poll goes
                // straight to reading. After a failed open the next poll tries again.
                if (State != ExternalDeviceState.DriveConnectionSucceed && OpenReader() != 1)
                {
                    State = ExternalDeviceState.DriveConnectionException;
                    return null;
                }
                State = ExternalDeviceState.DriveConnectionSucceed;
                // Each buffer gets 256 characters of room for the native call to write into. They
                // are passed in the order name, gender, folk, birthday, code, address, agency,
                // expiry start and expiry end.
                var fields = new StringBuilder[9];
                for (var i = 0; i < fields.Length; i++)
                    fields[i] = new StringBuilder(256);
                // A result other than 1 means no card this poll. The connection state is left as
                // connected.
                if (ReadCard(fields[0], fields[1], fields[2], fields[3], fields[4], fields[5], fields[6], fields[7], fields[8]) != 1)
                    return null;
                var card = new CardInfo
                {
                    Name = fields[0].ToString().Trim(),
                    Gender = fields[1].ToString().Trim(),
                    Folk = fields[2].ToString().Trim(),
                    BirthDay = fields[3].ToString().Trim(),
                    Code = fields[4].ToString().Trim(),
                    Address = fields[5].ToString().Trim(),
                    Agency = fields[6].ToString().Trim(),
                    ExpireStart = fields[7].ToString().Trim(),
                    ExpireEnd = fields[8].ToString().Trim(),
                };
                // The same card left on the reader is reported once within the shared 3-second filter.
                if (string.IsNullOrEmpty(card.Code) || !RecivedReaderDataHandler.Handler.CanRecived(card.Code))
                    return null;
                return card;
            }
            catch (Exception)
            {
                // Any failure marks the connection broken. Because State is then no longer
                // succeeded, the next poll calls OpenReader again.
                State = ExternalDeviceState.DriveConnectionException;
                return null;
            }
        }

        public override void StopMonitor()
        {
            base.StopMonitor();
            // Errors from CloseReader are swallowed so that stopping still moves the state to
            // Stop. A reader that was never connected keeps its current state.
            if (State == ExternalDeviceState.DriveConnectionSucceed)
            {
                try
                {
                    CloseReader();
                }
                catch (Exception)
                {
                }
                State = ExternalDeviceState.Stop;
            }
        }

        public override string DeviceName
        {
            get
            {
                return SignIn.Framework.Constants.DeviceType.IdCardReader;
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.CardInfoReader;
            }
        }
    }
}

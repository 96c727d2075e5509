/*
 * One connected LL268 wing gate, exposed both as an external reader and as a door device. It is
 * identified by its endpoint and by the native handle from the connection message. StartMonitor
 * and StopMonitor only toggle Started, and Recived returns null, because data arrives through
 * window messages instead. The door methods open a relay on that handle through
 * ReaderInterface.OpenRly. The relay index and open time come from RelaySetting.
 */
using System;
using System.Net;
using ExternalDeviceManager.Core;

using SignIn.Framework.Resource;
using SignIn.Entity;

namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    /// <summary>
    /// LL268翼门闸机
    /// </summary>
    public class LL268WingGateReader : AbstrctExternalReader,IDoorDevice
    {
     

        /// <summary>
        /// Only ipEndPoint is checked. RelaySetting must be non-null before either door method is
        /// called, since both dereference it.
        /// </summary>
        public LL268WingGateReader(IPEndPoint ipEndPoint, IntPtr handle, RelaySetting setting):base(500)
        {
            if (ipEndPoint == null)
            {
                throw new ArgumentNullException("ipEndPoint");
            }
            ReaderIpEndPoint = ipEndPoint;
            this.Handle = handle;
            this.RelaySetting = setting;
            this.ConnectTime = DateTime.Now;
        }


        public IPEndPoint ReaderIpEndPoint
        {
            get;
            private set;
        }

        /// <summary>
        /// The new modifier hides the base Handle. Code holding this object through the base type
        /// reads the base property, not this native handle.
        /// </summary>
        public new IntPtr Handle
        {
            get;
            private set;
        }

        public DateTime ConnectTime
        {
            get;
            private set;
        }

        public RelaySetting RelaySetting
        {
            get;
            private set;
        }
     

        public override string DeviceName
        {
            get { return string.Concat(SR.GetResource("舒臣LL268翼门闸机_"),  this.ReaderIpEndPoint.Address); }
        }

        public override DeviceType DeviceType
        {
            get { return DeviceType.WingGate; }
        }

        protected override object Recived()
        {
            return null;
        }


        public override void StartMonitor()
        {
            if (!base.Started)
            {
                base.Started = true;
            }
        }

        public override void StopMonitor()
        {
            if (base.Started)
            {
                base.Started = false;
            }
        }

        /// <summary>
        /// Sets base State directly with no validation or transition check.
        /// </summary>
        public void ChangeState(ExternalDeviceState state)
        {
            base.State = state;
        }
        #region IDoorDevice-------------------------------

        public int OpenInDoor(string uuid="")
        {


            // The relay index is converted through ReaderInterface.NtoD, and the OpenRly status
            // code is returned unchanged to the caller.
            return ReaderInterface.OpenRly(this.Handle, ReaderInterface.NtoD(RelaySetting.InDoorRelayIndex), RelaySetting.OpenDoorTimes);
        }

        public int OpenOutDoor(string uuid = "")
        {
            return ReaderInterface.OpenRly(this.Handle, ReaderInterface.NtoD(RelaySetting.OutDoorRelayIndex), RelaySetting.OpenDoorTimes);
        }
        #endregion
    }
}

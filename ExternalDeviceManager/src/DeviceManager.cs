/*
 * Keeps a registry of reader devices keyed by DeviceName and relays their state-change and data
 * events through its own two events, with the device as sender. Registering checks the name,
 * stores the device, optionally subscribes, starts monitoring, and reports an already connected
 * state at once. Unregistering reverses these steps. Clear unregisters everything and can also
 * dispose the devices.
 */
using ExternalDeviceManager.Core;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExternalDeviceManager
{
    public class DeviceManager
    {
        /// <summary>
        /// The dictionary uses the default string comparer, so names are matched case-sensitively.
        /// </summary>
        private readonly IDictionary<string, AbstrctExternalReader> _externalDevices = new Dictionary<string, AbstrctExternalReader>();

        public event EventHandler<ExternalStateChangedEventArgs> OnExternalDeviceStateChanged;
        public event EventHandler<RecivedExternalDataEventArgs> OnRecivedExternalDeviceData;

        /// <summary>
        /// When handleEvent is false the device is still stored and monitored, but its events are
        /// not relayed.
        /// </summary>
        public void RegistDevice(AbstrctExternalReader device, bool handleEvent = true)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            if (string.IsNullOrEmpty(device.DeviceName))
                throw new ArgumentException(SR.GetResource("设备名称无效！"));
            if (_externalDevices.ContainsKey(device.DeviceName))
                throw new Exception(SR.GetResource("已经存在同名设备！"));

            _externalDevices.Add(device.DeviceName, device);
            if (handleEvent)
            {
                // Subscribing before StartMonitor means any state change or data raised while
                // monitoring starts is already relayed.
                device.StateChanged += new EventHandler<ExternalStateChangedEventArgs>(device_StateChanged);
                device.DataRecived += new EventHandler<RecivedExternalDataEventArgs>(device_DataRecived);
            }
            device.StartMonitor();

            // A device that is connected by the time StartMonitor returns gets a synthetic event
            // with its current state in both arguments, so listeners learn the state without
            // waiting for a change.
            if (handleEvent && device.State == ExternalDeviceState.Connected)
            {
                device_StateChanged(device, new ExternalStateChangedEventArgs(device.State, device.State));
            }
        }
        public void UnRegistDevice(AbstrctExternalReader device)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            if (string.IsNullOrEmpty(device.DeviceName))
                throw new ArgumentException(SR.GetResource("设备名称无效！"));

            // An unknown name is ignored. Removing the handlers is harmless even when they were
            // never added.
            if (_externalDevices.ContainsKey(device.DeviceName))
            {
                _externalDevices.Remove(device.DeviceName);
                device.StopMonitor();
                device.StateChanged -= device_StateChanged;
                device.DataRecived -= device_DataRecived;
            }
        }
        /// <summary>
        /// Same as UnRegistDevice, but any exception, including a null or unnamed device, is logged
        /// instead of thrown.
        /// </summary>
        public void SafeUnRegistDevice(AbstrctExternalReader device)
        {
            try
            {
                UnRegistDevice(device);
            }
            catch (Exception ex)
            {
                Logger.WriteLog(SR.GetResource("关闭设备异常"), ex);
            }
        }

        public void Clear(bool dispose = false)
        {
            // ToList takes a snapshot because UnRegistDevice removes entries, and changing the
            // dictionary while enumerating it would throw.
            foreach (var device in _externalDevices.Values.ToList())
            {
                UnRegistDevice(device);
                if (dispose)
                    device.Dispose();
            }
        }

        /// <summary>
        /// Both handlers pass the original device as sender and do nothing when no one has
        /// subscribed.
        /// </summary>
        private void device_DataRecived(object sender, RecivedExternalDataEventArgs e)
        {
            if (OnRecivedExternalDeviceData != null)
            {
                OnRecivedExternalDeviceData(sender, e);
            }
        }

        private void device_StateChanged(object sender, ExternalStateChangedEventArgs e)
        {
            if (OnExternalDeviceStateChanged != null)
            {
                OnExternalDeviceStateChanged(sender, e);
            }
        }
    }
}

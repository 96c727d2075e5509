/*
 * Loads the LL268 SDK against this window and turns its notifications into reader events. Starting
 * the monitor passes the window handle, the custom message id Cmds.LL_MSG and a port to the SDK.
 * DefWndProc then hands those messages to the processor, which raises connect, disconnect and data
 * events. Connected readers live in a dictionary keyed by device handle and are mirrored in the
 * checked list. Incoming data is parsed, logged, given a direction from the relay setting captured
 * at start, and re-raised as RecivedReaderData. Callers use the public methods to open relays and
 * look readers up, which needs a successful start first because _relaySetting is only assigned
 * then.
 */
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers;
using ExternalDeviceManager.Readers.WingGate.LL268.EventArgs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    public partial class Frm268WingGateReaderMonitor : Form
    {
        /// <summary>
        /// Keyed by SDK device handle. Adds and removes happen inside UiHelper.SafeRunMethod,
        /// together with the matching list box change.
        /// </summary>
        readonly IDictionary<IntPtr, LL268WingGateReader> _readers = new Dictionary<IntPtr, LL268WingGateReader>();
        readonly ReaderDefineWinMessageProcessor _processor = new ReaderDefineWinMessageProcessor();
        readonly RecivedDataHandler _parser = new RecivedDataHandler();
        /// <summary>
        /// Stays null until the first successful start. Each start replaces it with a snapshot of
        /// the relay boxes and open time, and those controls are disabled while the monitor runs.
        /// Readers receive this instance when they connect.
        /// </summary>
        private RelaySetting _relaySetting;

        public Frm268WingGateReaderMonitor()
        {
            InitializeComponent();
            _processor.ReaderConnected += _processor_ReaderConnected;
            _processor.ReaderDisconnected += _processor_ReaderDisconnected;
            _processor.RecivedReaderDataMessage += _processor_RecivedReaderDataMessage;

            clbControllers.DisplayMember = nameof(LL268WingGateReader.DeviceName);

            // The defaults put "in" on index 0 and "out" on index 1, so the two directions start
            // out different.
            cbInDoorRelayIndex.SelectedIndex = 0;
            cbOutDoorRelayIndex.SelectedIndex = 1;
            cbInDoorReaderRelayIndex.SelectedIndex = 0;
            cbOutDoorReaderRelayIndex.SelectedIndex = 1;
        }

        private void btnStartMonitor_Click(object sender, System.EventArgs e)
        {
            lblSdkVersion.Text = ReaderInterface.GetSDKVer().ToString("x");
            // A return of 0 counts as success; any other value is shown in a message box and the
            // UI stays in the stopped state.
            var result = ReaderInterface.LoadSDK(Handle, Cmds.LL_MSG, (int)ntbControllerPort.Value);
            if (result == 0)
            {
                btnStopMonitor.Enabled = true;
                btnStartMonitor.Enabled = false;
                ntbControllerPort.Enabled = false;
                groupBoxDoor.Enabled = false;
                groupBoxReader.Enabled = false;
                // SelectedIndex is used as the relay number, which matches the item text because
                // the items are "0" to "3" in order.
                _relaySetting = new RelaySetting
                {
                    InDoorRelayIndex = cbInDoorRelayIndex.SelectedIndex,
                    OutDoorRelayIndex = cbOutDoorRelayIndex.SelectedIndex,
                    InDoorReaderRelayIndex = cbInDoorReaderRelayIndex.SelectedIndex,
                    OutDoorReaderRelayIndex = cbOutDoorReaderRelayIndex.SelectedIndex,
                    OpenDoorTimes = (int)ntbOpenMillSeconds.Value
                };
                // Cleared on every start, so closing the form is blocked again until the owner
                // sets it.
                CloseByOwnerPorcessExited = false;
            }
            else
            {
                MessageBox.Show("SDK加载失败！result:" + result);
            }
        }

        private void btnStopMonitor_Click(object sender, System.EventArgs e)
        {
            ReaderInterface.UnLoadSDK();
            btnStopMonitor.Enabled = false;
            btnStartMonitor.Enabled = true;
            ntbControllerPort.Enabled = true;
            groupBoxDoor.Enabled = true;
            groupBoxReader.Enabled = true;
            clbControllers.Items.Clear();
            // ToList takes a copy because the disconnect handler removes entries from _readers,
            // and removing while enumerating the dictionary itself would throw.
            foreach (var item in _readers.ToList())
            {
                _processor_ReaderDisconnected(this, new ReaderDisconnectedEventArgs(item.Key));
            }
        }

        private void _processor_ReaderConnected(object sender, ReaderConnectedEventArgs e)
        {
            // A second connect for a handle that is already known is ignored, so no duplicate list
            // entry or state event is produced.
            if (!_readers.ContainsKey(e.Handle))
            {
                var reader = new LL268WingGateReader(new IPEndPoint(e.IpAddress, e.Port), e.Handle, _relaySetting);
                UiHelper.SafeRunMethod(this, () =>
                {
                    _readers.Add(e.Handle, reader);
                    clbControllers.Items.Add(reader, false);
                    WriteLog(string.Format(SignIn.Framework.Resource.SR.GetResource("接入新设备【{0}】..."), reader.DeviceName));
                });

                // Raised after the reader is queued for adding, with the state going from None to
                // Connected. The disconnect handler raises the reverse.
                if (null != ReaderStateChanged)
                {
                    ReaderStateChanged.Invoke(reader, new ExternalStateChangedEventArgs(ExternalDeviceState.None, ExternalDeviceState.Connected));
                }
            }
        }

        private void WriteLog(string log)
        {
            UiHelper.SafeRunMethod(this, () =>
            {
                rtbLog.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                rtbLog.AppendText(Environment.NewLine + "-----------------------------------------------" + Environment.NewLine);
                rtbLog.AppendText(log);
                rtbLog.AppendText(Environment.NewLine);
                rtbLog.ScrollToCaret();
            });

        }

        private void _processor_ReaderDisconnected(object sender, ReaderDisconnectedEventArgs e)
        {
            if (_readers.ContainsKey(e.Handle))
            {
                var reader = _readers[e.Handle];
                UiHelper.SafeRunMethod(this, () =>
                {
                    clbControllers.Items.Remove(reader);
                    _readers.Remove(e.Handle);
                });

                if (null != ReaderStateChanged)
                {
                    ReaderStateChanged.Invoke(reader, new ExternalStateChangedEventArgs(ExternalDeviceState.Connected, ExternalDeviceState.None));
                }
            }
        }
        public event EventHandler<ExternalStateChangedEventArgs> ReaderStateChanged;
        /// <summary>
        /// SDK messages go only to the processor and are not passed to the base handler. All other
        /// messages keep the default handling.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            if (m.Msg == Cmds.LL_MSG)
            {
                _processor.Process(m);
            }
            else
            {
                base.DefWndProc(ref m);
            }
        }

        private void _processor_RecivedReaderDataMessage(object sender, RecivedReaderDataMessageEventArgs e)
        {
            // Every successfully parsed result is logged. Record data is forwarded only when it is
            // present.
            if (_parser.Handle(e.Message, out var result) && result != null)
            {

                WriteLog(result.Log);

                if (result.RecordData != null)
                {
                    // For example, with the default reader indices (in 0, out 1), relay 1 gives
                    // "Out" and relay 2 gives "Unkown".
                    result.RecordData.Direction = GetDoorReaderDirection(result.RecordData.RelayIndex);

                    // Data from a handle that is not in the dictionary is still logged but is not
                    // raised as an event.
                    if (_readers.ContainsKey(e.Handle))
                    {
                        var reader = _readers[e.Handle];
                        RecivedReaderData?.Invoke(reader, new RecivedExternalDataEventArgs(result.RecordData));
                    }
                }
            }
        }

        /// <summary>
        /// Compares against the reader-head indices, not the door relay indices that OpenInDoor and
        /// OpenOutDoor use.
        /// </summary>
        private string GetDoorReaderDirection(int relayIndex)
        {
            if (relayIndex == _relaySetting.InDoorReaderRelayIndex)
            {
                return "In";
            }
            else if (relayIndex == _relaySetting.OutDoorReaderRelayIndex)
            {
                return "Out";
            }

            return "Unkown";
        }

        public event EventHandler<RecivedExternalDataEventArgs> RecivedReaderData;
        public bool CloseByOwnerPorcessExited { get; set; }

        /// <summary>
        /// While the monitor runs, closing is cancelled with a prompt. When the owner has set
        /// CloseByOwnerPorcessExited, the monitor is stopped first and the close goes ahead.
        /// </summary>
        private void Frm268WingGateReaderMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (btnStopMonitor.Enabled)
            {
                if (CloseByOwnerPorcessExited)
                {
                    btnStopMonitor_Click(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    MessageBox.Show("请先停止监视器...");
                }
            }
        }

        /// <summary>
        /// The relay number is converted by ReaderInterface.NtoD before the call. The open time
        /// comes from the form's current setting, while the index comes from the reader's own
        /// setting.
        /// </summary>
        public int OpenDoor(LL268WingGateReader reader, int relayIndex)
        {
            return ReaderInterface.OpenRly(reader.Handle, ReaderInterface.NtoD(relayIndex), _relaySetting.OpenDoorTimes);
        }

        public int OpenInDoor(LL268WingGateReader reader)
        {
            return OpenDoor(reader, reader.RelaySetting.InDoorRelayIndex);
        }

        public int OpenOutDoor(LL268WingGateReader reader)
        {
            return OpenDoor(reader, reader.RelaySetting.OutDoorRelayIndex);
        }

        /// <summary>
        /// The Stop button's enabled state doubles as the running flag.
        /// </summary>
        public bool MonitorIsActived => btnStopMonitor.Enabled;

        public LL268WingGateReader GetWingGateReader(string ip)
        {
            // Matches the address text exactly and ignores the port. Returns the first match, or
            // null when none is found.
            return _readers.Values.FirstOrDefault(t => t.ReaderIpEndPoint.Address.ToString() == ip);
        }

        public LL268WingGateReader GetFirstGateReader()
        {
            // Returns the reader with the earliest ConnectTime, or null when no reader is
            // connected.
            return _readers.Values.OrderBy(t => t.ConnectTime).FirstOrDefault();
        }
    }
}

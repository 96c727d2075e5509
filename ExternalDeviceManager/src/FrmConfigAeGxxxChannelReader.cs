/*
 * Configures an RFID channel reader in a modal dialog. On load it lists the serial ports, baud
 * rates and frame formats, and loads the vendor reader drivers, keeping only those of the MTGate
 * catalog. Picking a device type fills the communication types from that driver's bit flags.
 * Picking a communication type enables either the serial or the IP settings group. Save checks the
 * inputs for the chosen mode, then publishes the reader type, the name, and either a serial
 * communicator or an address and port through private-set properties before closing with OK.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using ExternalDeviceManager.Core.Com;
using ExternalDeviceManager.Readers.AeRfidChannel;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager
{
    public partial class FrmConfigAeGxxxChannelCommunicator : Form
    {
        /// <summary>
        /// Holds the kept drivers in the same order as the items of cbDeviceType, so a combo index
        /// is also a list index.
        /// </summary>
        private List<ReaderDriverInfo> _readerDriverInfoList;

        public FrmConfigAeGxxxChannelCommunicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This and the following private-set properties are assigned only in btnSave_Click, so
        /// they stay null if the dialog is cancelled.
        /// </summary>
        public string ReaderType { get; private set; }

        public string ReaderName { get; private set; }

        public ComCommunicator Communicator { get; private set; }

        public string IpAdress { get; private set; }

        public string Port { get; private set; }

        /// <summary>
        /// The direction flags and durations are read live from the controls, not captured at save
        /// time.
        /// </summary>
        public bool CheckDirectionIn 
        { 
            get { return cbCheckDirectionIn.Checked; } 
        }

        public bool CheckDirectionOut
        {
            get { return cbCheckDirectionOut.Checked; }
        }

        public bool CheckDirectionNone
        {
            get { return cbCheckDirectionNone.Checked; }
        }

        /// <summary>
        /// The value is in units of 100 ms (minimum 1), so 2 means 200 ms. The cast drops any
        /// fraction.
        /// </summary>
        public int ActiveDuration
        {
            get { return (int) ntbActiveDuration.Value; }
        }

        /// <summary>
        /// Like ActiveDuration, this truncates the numeric box value to an int.
        /// </summary>
        public int InactiveDuration
        {
            get { return (int) ntbInactiveDuration.Value; }
        }

        /// <summary>
        /// Fills the static lists first and then loads the drivers, whose selection events run the
        /// rest of the setup.
        /// </summary>
        private void FrmConfigCarpetReader_Load(object sender, EventArgs e)
        {
            var serialPorts = SerialPort.GetPortNames();
            if (serialPorts.Length != 0)
            {
                //serialPorts的格式为long string array , 比如: COM1, CPM2, COM9
                cbComPorts.DataSource = serialPorts;
                // Defaults to the last port name returned.
                cbComPorts.SelectedIndex = cbComPorts.Items.Count - 1;
            }

            // Index 13 is "115200" in the baud list set in the designer, so reordering that list
            // changes the default rate.
            cbBaudRate.SelectedIndex = 13;
            cbFrame.SelectedIndex = 0;

            // Called last because selecting a device type cascades into the communication type
            // list and group enabling.
            LoadDeviceTypes();
        }

        /// <summary>
        /// Queries each loaded driver for named options through a native interface and fills the
        /// device type list.
        /// </summary>
        private void LoadDeviceTypes()
        {
            _readerDriverInfoList = new List<ReaderDriverInfo>();

            // Drivers must be loaded before their count or options can be read.
            AeRfidReaderInterface.RDR_LoadReaderDrivers("\\");

            uint v_count = AeRfidReaderInterface.RDR_GetLoadedReaderDriverCount();
            
            for (uint index = 0; index < v_count; index++)
            {
                var info = new ReaderDriverInfo();
                // The buffer is padded with 64 NULs so its Capacity, passed as the size, is at
                // least 64.
                var lv_strValue = new System.Text.StringBuilder();
                lv_strValue.Append('\0', 64);
                // The size is passed by ref, so the call can write back to it; it is reset before
                // every query.
                var lv_size = (uint)lv_strValue.Capacity;

                AeRfidReaderInterface.RDR_GetLoadedReaderDriverOpt(index, "CATALOG", lv_strValue, ref lv_size);
                info.m_catalog = lv_strValue.ToString();

                // Only drivers whose catalog is "MTGate" are kept; every other loaded driver is
                // skipped.
                if (info.m_catalog == "MTGate")
                {
                    lv_strValue = new System.Text.StringBuilder();
                    lv_strValue.Append('\0', 64);
                    lv_size = (uint)lv_strValue.Capacity;
                    AeRfidReaderInterface.RDR_GetLoadedReaderDriverOpt(index, "NAME", lv_strValue, ref lv_size);
                    info.m_name = lv_strValue.ToString();

                    lv_strValue = new System.Text.StringBuilder();
                    lv_strValue.Append('\0', 64);
                    lv_size = (uint)lv_strValue.Capacity;
                    AeRfidReaderInterface.RDR_GetLoadedReaderDriverOpt(index, "ID", lv_strValue, ref lv_size);
                    info.m_productType = lv_strValue.ToString();

                    lv_strValue = new System.Text.StringBuilder();
                    lv_strValue.Append('\0', 64);
                    lv_size = (uint)lv_strValue.Capacity;
                    AeRfidReaderInterface.RDR_GetLoadedReaderDriverOpt(index, "COMM_TYPE_SUPPORTED", lv_strValue, ref lv_size);
                    // int.Parse throws if the driver reports a non-numeric value.
                    info.m_commTypeSupported = (uint)(int.Parse(lv_strValue.ToString()));

                    // Only MTGate drivers reach the list, which keeps it parallel to the combo
                    // items added below.
                    _readerDriverInfoList.Add(info);
                }
            }

            foreach (var readerDriverInfo in _readerDriverInfoList)
            {
                cbDeviceType.Items.Add(readerDriverInfo.m_name);
            }

            // Setting SelectedIndex raises cbDeviceType_SelectedIndexChanged, which fills the
            // communication types and, through them, enables one settings group.
            if (cbDeviceType.Items.Count > 0)
            {
                // G302 is preferred; otherwise the first listed driver is chosen.
                var gxxxReaderDriverInfo = _readerDriverInfoList.FirstOrDefault(t => t.m_name == "G302");

                if (gxxxReaderDriverInfo != null) //获取G302的编号
                    cbDeviceType.SelectedIndex = _readerDriverInfoList.IndexOf(gxxxReaderDriverInfo);
                else
                    cbDeviceType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the communication types from the bit flags of the chosen driver, with 0x1 for
        /// COM and 0x4 for TCP/IP. For example, a value of 5 lists both and selects TCP/IP, while 1
        /// lists only COM and selects it at index 0.
        /// </summary>
        private void cbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbCommType.Items.Clear();

            // This index into the driver list is valid because the combo items were added in list
            // order.
            uint commTypeSupported = _readerDriverInfoList[cbDeviceType.SelectedIndex].m_commTypeSupported;
            if ((commTypeSupported & 0x1) > 0)
            {
                cbCommType.Items.Add("COM");
            }

            bool bInetSelected = false;

            if ((commTypeSupported & 0x4) > 0)
            {
                cbCommType.Items.Add("TCP/IP");
                bInetSelected = true;
            }

            // TCP/IP is preselected whenever the driver supports it.
            if (bInetSelected)
                cbCommType.SelectedItem = "TCP/IP";
            else if (cbCommType.Items.Count > 0)
            {
                cbCommType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds a serial communicator from the COM group. It is only called from save when COM is
        /// chosen and at least one port was listed.
        /// </summary>
        private ComCommunicator BuildCommunicator()
        {
            // The baud rate is parsed from the text of the selected item, so every entry in the
            // list must be numeric.
            int baudRate = int.Parse(cbBaudRate.SelectedItem.ToString());

            var comm = new ComCommunicator(
                portName: cbComPorts.SelectedItem.ToString(),
                baudRate: baudRate,
                handshake: Handshake.None,
                parity: (Parity)cbFrame.SelectedIndex,
                dataBits: 8,
                stopBits: StopBits.One,
                writeTimeOut: 20);

            return comm;
        }

        /// <summary>
        /// Validates the inputs for the chosen mode, and returns early with an error box on any
        /// failure, leaving the properties unchanged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cbDeviceType.Items.Count <= 0)
            {
                MessageBox.Show(this,
                    SR.GetResource("请选择一个有效的读卡器类型！"),
                    SR.GetResource("错误"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // cbCommType.Text is compared with the same literals that
            // cbDeviceType_SelectedIndexChanged inserts.
            if (cbCommType.Text == "COM")
            {
                if (cbComPorts.Items.Count <= 0)
                {
                    MessageBox.Show(this,
                        SR.GetResource("串口连接无效，请检查驱动是否正确安装！"),
                        SR.GetResource("错误"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (cbCommType.Text == "TCP/IP")
            {
                // Only emptiness is checked, so whitespace-only text is rejected but the address
                // format is not validated.
                if (string.IsNullOrEmpty(tbIpAddress.Text) || tbIpAddress.Text.Trim() == "")
                {
                    MessageBox.Show(this,
                        SR.GetResource("请填写一个有效的IP地址！"),
                        SR.GetResource("错误"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbIpAddress.Focus();
                    return;
                }
                // As with the address, any non-blank port text is accepted without a numeric
                // check.
                if (string.IsNullOrEmpty(tbPort.Text) || tbPort.Text.Trim() == "")
                {
                    MessageBox.Show(this,
                        SR.GetResource("请填写一个有效的端口号，默认端口号是6012！"),
                        SR.GetResource("错误"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Restores the default port 6012 and selects it so the user can overwrite it.
                    tbPort.Text = "6012";
                    tbPort.Focus();
                    tbPort.SelectAll();
                    return;
                }
            }

            ReaderType = cbDeviceType.Text;
            // Only one mode is filled in: COM gives a Communicator and empty address and port,
            // while TCP/IP leaves Communicator null.
            if (cbCommType.Text == "COM")
            {
                Communicator = BuildCommunicator();
                IpAdress = "";
                Port = "";
            }
            else
            {
                Communicator = null;
                IpAdress = tbIpAddress.Text;
                Port = tbPort.Text;
            }
            // The name is trimmed and may be empty, because it is not validated.
            ReaderName = tbName.Text.Trim();
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves every result property at its previous value, null if save never ran.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any value other than "COM", including TCP/IP, enables the IP group and disables the
        /// serial group.
        /// </summary>
        private void cbCommType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCommType.Text == "COM")
            {
                gbCom.Enabled = true;
                gbIp.Enabled = false;
            }
            else
            {
                gbCom.Enabled = false;
                gbIp.Enabled = true;
            }
        }
    }

    /// <summary>
    /// Option values read from one loaded driver. m_commTypeSupported is the bit mask that
    /// cbDeviceType_SelectedIndexChanged tests.
    /// </summary>
    internal class ReaderDriverInfo
    {
        public string m_catalog;
        public string m_name;
        public string m_productType;
        public uint m_commTypeSupported;
    }
}

using System;
using System.IO.Ports;
using System.Windows.Forms;
using ExternalDeviceManager.Core.Com;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 配置串口通信参数（端口、波特率）。Communicator is set only when the dialog ends with OK.
    /// </summary>
    public class FrmConfigComCommunicator : FrmConfigTwoFields
    {
        private readonly ComboBox cbComPorts = new ComboBox { Name = "cbComPorts" };
        private readonly TextBox tbBaudRate = new TextBox { Name = "tbBaudRate" };

        /// <summary>
        /// Defaults to 9600 baud.
        /// </summary>
        public FrmConfigComCommunicator()
            : this(9600)
        {
        }

        public FrmConfigComCommunicator(int baudRate)
        {
            InitializeComponent("配置串口通信参数", "串口：", cbComPorts, "波特率：", tbBaudRate);
            Load += FrmConfigComCommunicator_Load;
            tbBaudRate.Text = baudRate.ToString();
        }

        /// <summary>
        /// 配置好的串口（未打开）
        /// </summary>
        public ComCommunicator Communicator { get; private set; }

        private void FrmConfigComCommunicator_Load(object sender, EventArgs e)
        {
            // The list is refilled on every Load; the first port is preselected when any exist.
            cbComPorts.Items.Clear();
            foreach (var port in SerialPort.GetPortNames())
                cbComPorts.Items.Add(port);
            if (cbComPorts.Items.Count > 0)
                cbComPorts.SelectedIndex = 0;
        }

        protected override bool Save()
        {
            int baudRate;
            // The port may also be typed in, e.g. a device path the port list does not show.
            if (string.IsNullOrEmpty(cbComPorts.Text.Trim()))
            {
                return Refuse("请选择串口！", cbComPorts);
            }
            // The baud rate must be a positive integer; for example, "0" or "abc" is refused.
            if (!int.TryParse(tbBaudRate.Text.Trim(), out baudRate) || baudRate <= 0)
            {
                return Refuse("请填写一个有效的波特率！", tbBaudRate);
            }
            // Fixed 8 data bits, no parity, one stop bit and no handshake. The port is not opened
            // here.
            Communicator = new ComCommunicator(cbComPorts.Text.Trim(), baudRate, Handshake.None, Parity.None, 8, StopBits.One);
            return true;
        }
    }
}

using System.Windows.Forms;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 配置设备名称和地址（IP或IP:端口）。The properties are set only when the dialog ends with OK.
    /// </summary>
    public class FrmConfigIpAddress : FrmConfigTwoFields
    {
        private readonly TextBox tbName = new TextBox { Name = "tbName" }, tbIpAddress = new TextBox { Name = "tbIpAddress" };

        public FrmConfigIpAddress()
        {
            InitializeComponent("配置设备地址", "设备名称：", tbName, "设备地址：", tbIpAddress);
        }

        public string ReaderName { get; private set; }

        public string IpAdress { get; private set; }

        protected override bool Save()
        {
            // The address is only required to be non-empty; its format is not checked.
            if (string.IsNullOrEmpty(tbIpAddress.Text.Trim()))
            {
                return Refuse("请填写一个有效的设备IP地址！", tbIpAddress);
            }
            IpAdress = tbIpAddress.Text.Trim();
            // The name may be empty.
            ReaderName = tbName.Text.Trim();
            return true;
        }
    }
}

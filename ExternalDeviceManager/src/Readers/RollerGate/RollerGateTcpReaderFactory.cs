namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// 滚轴闸机创建工厂
    /// </summary>
    public class RollerGateTcpReaderFactory
    {
    }
}

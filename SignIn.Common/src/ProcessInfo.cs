namespace SignIn.Common
{
    /// <summary>
    /// 进程信息实体类
    /// </summary>
    public class ProcessInfo
    {
        /// <summary>
        /// 进程名
        /// </summary>
        public string ProcessName { get; set; }
        /// <summary>
        /// 文件名：
        /// 如果不使用进程路径来区分进程，需要设置此属性对应的配置数据
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 启动参数
        /// </summary>
        public string Arguments { get; set; }
    }
}

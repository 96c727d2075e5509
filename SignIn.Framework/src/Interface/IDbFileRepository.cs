namespace SignIn.Framework.Interface
{
    /// <summary>
    /// 磁盘数据库文件管理器
    /// </summary>
    public interface IDbFileRepository
    {
        /// <summary>
        /// 下载文件
        /// </summary>
        void Download(string localPath, string fileName);
        /// <summary>
        /// 上传文件
        /// </summary>
        void Upload(string filePath, string fileName = "");
        /// <summary>
        /// 远程文件是否存在
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        bool Exist(string fileName);
    }
}

using System.IO;

namespace SignIn.Entity
{
    /// <summary>
    /// 读取存储到数据库中的图片的信息
    /// </summary>
    public class DbImageInfo : EntityObjectBase
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 图片类型
        /// </summary>
        public int ImageType { get; set; }
        /// <summary>
        /// 文件长度
        /// </summary>
        public long Length { get; set; }
        /// <summary>
        /// 文件MD5
        /// </summary>
        public string MD5 { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 文件流
        /// </summary>
        public Stream FileStream { get; set; }
    }
}

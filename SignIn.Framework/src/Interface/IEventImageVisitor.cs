using System.Drawing;

namespace SignIn.Framework.Interface
{
    /// <summary>
    /// 事件静态资源访问器
    /// Context: 管理事件关联的静态资源的加载
    ///     
    /// 因为静态资源对数据库存在强依赖性，所以常驻内存的静态资源访问器类，只负责静态资源访问，不负责静态资源管理。
    ///     a）静态资源在应用程序生命周期内通常是保持不变的；
    ///     b）静态资源要么来自文件系统，要么来自数据库；
    ///     c) 应该将静态资源视为一种缓存
    ///     
    /// </summary>
    public interface IEventImageVisitor
    {
        /// <summary>
        /// 事件编号
        /// </summary>
        long EventId { get; }
        /// <summary>
        /// 参会者图片根路径
        /// </summary>
        string BasePath { get; }
        /// <summary>
        /// 胸卡设计关联图片根路径
        /// </summary>
        string CardDesignBasePath { get; }

        /// <summary>
        /// 获取图片的全路径
        /// </summary>
        /// <param name="type">图片类型</param>
        /// <param name="path">图片的相对路径</param>
        /// <returns></returns>
        string GetFullPath(EventImageType type, string path);

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="type"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        Image GetImage(EventImageType type, string path);
        /// <summary>
        /// 尝试获取指定的图片
        /// </summary>
        /// <returns>是否获取成功</returns>
        bool TryGetImage(EventImageType type, string path, out Image img);
        /// <summary>
        /// 指定的图片是否存在
        /// </summary>
        /// <returns></returns>
        bool Exist(EventImageType type,string path);
    }
}

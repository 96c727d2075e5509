using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Framework.Interface
{
    /// <summary>
    /// 事件图片下载器
    /// </summary>
    public interface IEventImageDownloader
    {
        /// <summary>
        /// 下载参会者照片
        /// </summary>
        void DownloadJoinImages(IList<CLEventUserJoin> joins);
        /// <summary>
        /// 下载设计图片以及对应的封面图
        /// </summary>
        /// <param name="design"></param>
        void DownloadDesignImages(Entity.ChestCardDesign.ChestCardDesign design, string image);
    }
}

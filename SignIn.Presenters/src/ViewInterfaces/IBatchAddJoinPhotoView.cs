using SignIn.Common.SkinFramework;
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 批量导入照片视图
    /// </summary>
    public interface IBatchAddJoinPhotoView : IAddOrUpdateView<BatchMatchJoinPhotoLog>
    {
        /// <summary>
        /// 匹配完成
        /// </summary>
        void MatchCompleted();
        /// <summary>
        /// 保存匹配记录完成
        /// </summary>
        void SaveMatchResultCompleted();
    }
}

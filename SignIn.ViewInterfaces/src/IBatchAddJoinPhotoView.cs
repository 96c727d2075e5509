/*
 * Add-or-update view over a batch join-photo match log, with separate callbacks for finishing the
 * photo matching and for finishing saving its results.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface IBatchAddJoinPhotoView : IAddOrUpdateView<BatchMatchJoinPhotoLog>
    {
        /// <summary>
        /// 照片匹配完成
        /// </summary>
        void MatchCompleted();
        /// <summary>
        /// 保存匹配结果完成
        /// </summary>
        void SaveMatchResultCompleted();
    }
}

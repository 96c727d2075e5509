using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// Full attendee list, adding export, field selection and batch actions to the simple list.
    /// </summary>
    public interface IJoinListView : ISimpleJoinListView
    {
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="filePath"></param>
        void Export(string filePath);

        /// <summary>
        /// 导出成功
        /// </summary>
        void ExportSuccessed();

        /// <summary>
        /// The fields returned here are the columns currently shown, and they decide what goes into
        /// an export.
        /// </summary>
        IList<CLEventUserJoinField> GetCurrentFields();

        /// <summary>
        /// The rows on which the batch actions work.
        /// </summary>
        IList<CLEventUserJoin> SelectedJoins { get; }
        /// <summary>
        /// 显示错误的证件号码Joins
        /// </summary>
        /// <param name="errJoins"></param>
        void ShowIdCardNoErrorJoins(IList<CLEventUserJoin> errJoins);

        /// <summary>
        /// JoinDesign按钮显示
        /// </summary>
        bool ApplyJoinDesignsVisiable { get; set; }

        /// <summary>
        /// 显示照片验证结果
        /// </summary>
        void ShowVerifyFaceResult(List<FaceUploadTask> tasks);

        /// <summary>
        /// 批量匹配joinCard
        /// </summary>
        /// <param name="joins"></param>
        void StartMatchJoinsCard(IList<CLEventUserJoin> joins);
    }
}

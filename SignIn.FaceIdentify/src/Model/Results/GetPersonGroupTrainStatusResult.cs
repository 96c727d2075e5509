using System;

namespace SignIn.FaceIdentify.Model.Results
{
    /// <summary>
    /// 获取人员分组训练状态结果
    /// </summary>
    public class GetPersonGroupTrainStatusResult
    {
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreatedDateTime { get; set; }

        /// <summary>
        /// 最后操作时间
        /// </summary>
        public DateTime LastActionDateTime { get; set; }

        /// <summary>
        /// 最后训练成功时间
        /// 只有训练成功才会有此字段
        /// 否则为空
        /// </summary>
        public DateTime? LastSuccessfulTrainingDateTime { get; set; }

        /// <summary>
        /// 训练结果消息
        /// 成功为空
        /// 失败为错误消息
        /// </summary>
        public string Message { get; set; }
    }
}

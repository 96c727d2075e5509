namespace SignIn.FaceIdentify.Model.Results
{
    /// <summary>
    /// 包装后的方法执行结果
    /// </summary>
    public class WarpedResult<T>: ActionResult
    {
        /// <summary>
        /// 执行耗时，单位毫秒
        /// </summary>
        public long ProcessTimeMillseconds { get; set; }

        /// <summary>
        /// 返回记录数
        /// 当结果为列表类型时有效
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 执行结果
        /// </summary>
        public T Data { get; set; }
    }
}

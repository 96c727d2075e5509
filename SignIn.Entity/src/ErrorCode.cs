/*
 * Result codes: 0 is success, -1 and small positives are generic failures, and specific failures
 * use larger ranges starting at 5001, 1000100 and 10000000.
 */
namespace SignIn.Entity
{
    /// <summary>
    /// 通讯平台异常代码
    /// </summary>
    public enum ErrorCode
    {
        授权失败 = -1,
        成功 = 0,
        未知错误 = 1,
        验证失败 = 2,
        对象不存在 = 3,
        对象创建失败 = 5,
        对象已存在 = 7,
        私信双方不是好友关系 = 5001,
        收信对象不存在 = 5002,
        会议_通道_创建失败 = 1000100,
        会议_通道_创建成功 = 1000200,
        用户_登陆失败 = 1000300,
        数据保护_删除失败 = 1000400,
        数据保护_更新失败 = 1000500,
        账户错误 = 10000000,
        权限不足 = 10001000,
        未登陆 = 10002000
    }
}

/*
 * Gives batch join photo matching log records the shared model behaviour, over the data access
 * resolved from DataAccessInterfaceVisitor, and adds nothing of its own.
 */
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Common;
using SignIn.Core.Interface;

namespace SignIn.Core
{
    /// <summary>
    /// 批量匹配日志服务实现类
    /// </summary>
    public class BatchMatchJoinPhotoLogModel : AbstractModelBase<BatchMatchJoinPhotoLog>, IBatchMatchJoinPhotoLogModel
    {
        public BatchMatchJoinPhotoLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IBatchMatchJoinPhotoLogDataAccess>())
        {

        }
         
    }
}

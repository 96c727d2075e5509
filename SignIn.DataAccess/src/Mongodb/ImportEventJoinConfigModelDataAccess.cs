using SignIn.DataAccess.Interface;
using SignIn.Entity.Import;

namespace SignIn.DataAccess.Mongodb
{
    /// <summary>
    /// 导入配置模型数据层
    /// </summary>
    public class ImportEventJoinConfigModelDataAccess:AbstractMongodbDao<ImportConfig>,IImportEventJoinConfigModelDataAccess
    {
    }
}

/*
 * Binds ChestCardDesign records to AbstractMongodbDao and its interface, adding no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.ChestCardDesign;

namespace SignIn.DataAccess.Mongodb
{
    public class ChestCardDesignDataAccess : AbstractMongodbDao<ChestCardDesign>, IChestCardDesignDataAccess { }
}

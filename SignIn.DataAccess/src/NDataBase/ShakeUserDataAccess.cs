/*
 * Stores ShakeUser entities through the NDatabase base DAO, with batch saving disabled.
 */
using System.Collections.Generic;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class ShakeUserDataAccess : NAbstractDatabaseDao<ShakeUser>, IShakeUserDataAccess
    {

        /// <summary>
        /// Batch saving stores nothing and reports 0 for any list.
        /// </summary>
        public override int AddOrUpdateBatch(IList<ShakeUser> entities)
        {
            return 0;
        }
    }
}

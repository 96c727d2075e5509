/*
 * Makes the abstract NDatabase data-access base instantiable for any TEntity with a parameterless
 * constructor.
 */
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;
namespace SignIn.DataAccess.NDatabase
{
    public class DefaultDataAccess<TEntity> : AbstractNDatabaseDao<TEntity> where TEntity : EntityObjectBase, new()
    {
    }
}

/*
 * Stores CLGuessUser entities through the NDatabase base DAO and adds no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class GuessUserDataAccess:NAbstractDatabaseDao<CLGuessUser>, IGuessUserDataAccess
        {
        }
    
}

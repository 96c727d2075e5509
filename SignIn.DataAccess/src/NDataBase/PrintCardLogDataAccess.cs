/*
 * Binds PrintCardLog entities to AbstractNDatabaseDao and adds no members of its own.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
  public class PrintCardLogDataAccess : AbstractNDatabaseDao<PrintCardLog>, IPrintCardLogDataAccess
  {
  }
}

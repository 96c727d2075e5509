/*
 * Binds JoinInvoice entities to AbstractSqliteDao, inheriting all its data access unchanged.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.Invoices;

namespace SignIn.DataAccess.Sqlite
{
  public class JoinInvoiceDataAccess : AbstractSqliteDao<JoinInvoice>, IJoinInvoiceDataAccess
  {
  }
}

/*
 * Binds JoinInvoice entities to AbstractNDatabaseDao, inheriting all its data access unchanged.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.Invoices;

namespace SignIn.DataAccess.NDatabase
{
  public class JoinInvoiceDataAccess : AbstractNDatabaseDao<JoinInvoice>, IJoinInvoiceDataAccess
  {
  }
}

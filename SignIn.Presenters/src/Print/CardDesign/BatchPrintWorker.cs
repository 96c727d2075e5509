/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using SignIn.Entity;
using System.Drawing.Printing;

namespace SignIn.Presenters.Print.CardDesign
{
    public class BatchPrintWorker
    {
        public BatchPrintWorker()
        {

        }
    }
}

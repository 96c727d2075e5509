/*
 * Event data for a print ticket task. A null task throws ArgumentNullException, and Task is set
 * only in the constructor, so handlers never see it null.
 */
using SignIn.SelfService.Core.Business.PrintTicket;
using System;
using System.Threading.Tasks;

namespace SignIn.SelfService.Core.EventArgs
{
    public class PrintTaskChangedEventArgs: System.EventArgs
    {       
        public PrintTaskChangedEventArgs(PrintTicketTask task)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }
            this.Task = task; 
        }

        public PrintTicketTask Task { get; private set; }
    }
}

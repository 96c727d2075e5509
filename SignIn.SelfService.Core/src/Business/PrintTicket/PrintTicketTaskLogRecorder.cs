/*
 * Declares a class whose only member is an empty parameterless constructor, holding no state.
 */
using static SignIn.Framework.Builtin;

namespace SignIn.SelfService.Core.Business.PrintTicket
{
    public class PrintTicketTaskLogRecorder
    {
        public PrintTicketTaskLogRecorder()
        {

        }
    }
}

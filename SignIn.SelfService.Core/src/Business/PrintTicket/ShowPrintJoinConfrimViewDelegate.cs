/*
 * Declares a callback that receives a print task's id string.
 */
namespace SignIn.SelfService.Core.Business.PrintTicket
{
    public delegate void ShowPrintJoinConfrimViewDelegate(string taskId);
}

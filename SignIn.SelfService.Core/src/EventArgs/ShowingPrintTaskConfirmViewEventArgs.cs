/*
 * Event data holding a task id. A null or empty id throws ArgumentNullException, so handlers
 * always receive a non-empty TaskId.
 */
using System;

namespace SignIn.SelfService.Core.EventArgs
{
    public class ShowingPrintTaskConfirmViewEventArgs : System.EventArgs
    {
        public ShowingPrintTaskConfirmViewEventArgs(string taskId)
        {
            if (string.IsNullOrEmpty(taskId))
            {
                throw new ArgumentNullException(nameof(taskId));
            }
            this.TaskId = taskId;
        }

        public string TaskId { get; private set; }
    }
}

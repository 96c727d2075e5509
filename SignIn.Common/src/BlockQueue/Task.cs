/*
 * Holds one unit of work for the queue: action, optional callbacks, caller tag and Id.
 */
using System;

namespace SignIn.Common.BlockQueue
{
    public class Task
    {
        public Task()
        {
            // Each instance gets a fresh GUID string.
            Id = Guid.NewGuid().ToString();
        }
        public string Id { get; private set; }

        public Action Action { get; set; }

        public Action SuccessedAction { get; set; }

        public Action FailedAction { get; set; }

        public object Tag { get; set; }
    }
}

/*
 * Declares TaskGroup, whose parameterless Start method does nothing when called.
 */
namespace SignIn.Common.Tasking
{
    public class TaskGroup
    {
        public void Start()
        {
        }
    }
}

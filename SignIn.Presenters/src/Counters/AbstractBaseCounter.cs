/*
 * Base for counters with a Working flag: Start sets it true, Stop sets it false, and Refresh does
 * nothing unless a subclass overrides it.
 */
namespace SignIn.Presenters.Counters
{
    public abstract class AbstractBaseCounter
    {
        public abstract bool Working
        {
            get;
            protected set;
        }

        public virtual void Start()
        {
            Working = true;

        }
        public virtual void Stop()
        {
            Working = false;
        }

        public virtual void Refresh()
        {
            
        }
    }
}

namespace Java.Lang
{
    public class Runnable : Object, IRunnable
    {
        private readonly Action _handler;

        public Runnable()
        {
        }

        public Runnable(Action handler)
        {
            _handler = handler;
        }

        public virtual void Run() => _handler?.Invoke();
    }
}

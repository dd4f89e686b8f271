namespace Java.Util.Concurrent
{
    public class TimeoutException : Java.Lang.Exception
    {
        public TimeoutException(string message)
            : base(message)
        {
        }
    }
}

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }

        public InflateException(string message, Exception cause) : base(message, cause) { }
    }
}

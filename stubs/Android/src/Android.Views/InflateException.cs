namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }

        /// <summary>
        /// The cause is folded into the message, not kept as the exception's cause.
        /// </summary>
        public InflateException(string message, Exception cause) : base(cause == null ? message : $"{message}\n  caused by {cause.GetType().FullName}: {cause.Message}\n{cause.StackTrace}") { }
    }
}

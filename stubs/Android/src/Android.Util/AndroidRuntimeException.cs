namespace Android.Util
{
    public class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException()
        {
        }

        public AndroidRuntimeException(string message)
            : base(message)
        {
        }
    }
}

namespace Java.Net
{
    public class SocketTimeoutException : Java.IO.IOException
    {
        public SocketTimeoutException(string message)
            : base(message)
        {
        }
    }
}

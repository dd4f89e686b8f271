namespace Java.Net
{
    public class UnknownHostException : Java.IO.IOException
    {
        public UnknownHostException(string message)
            : base(message)
        {
        }
    }
}

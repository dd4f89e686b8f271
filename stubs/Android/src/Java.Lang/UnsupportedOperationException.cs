namespace Java.Lang
{
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException()
        {
        }

        public UnsupportedOperationException(string message)
            : base(message)
        {
        }
    }
}

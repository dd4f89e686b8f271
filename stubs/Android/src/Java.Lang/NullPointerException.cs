namespace Java.Lang
{
    public class NullPointerException : RuntimeException
    {
        public NullPointerException()
        {
        }

        public NullPointerException(string message)
            : base(message)
        {
        }
    }
}

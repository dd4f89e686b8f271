namespace Java.Lang
{
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException()
        {
        }

        public IndexOutOfBoundsException(string message)
            : base(message)
        {
        }
    }
}

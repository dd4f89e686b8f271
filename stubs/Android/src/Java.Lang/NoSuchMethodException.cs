namespace Java.Lang
{
    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException(string message)
            : base(message)
        {
        }
    }
}

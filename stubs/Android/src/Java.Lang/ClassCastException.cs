namespace Java.Lang
{
    public class ClassCastException : RuntimeException
    {
        public ClassCastException(string message)
            : base(message)
        {
        }
    }
}

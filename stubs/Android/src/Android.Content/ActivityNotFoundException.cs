namespace Android.Content
{
    public class ActivityNotFoundException : Android.Util.AndroidRuntimeException
    {
        public ActivityNotFoundException()
        {
        }

        public ActivityNotFoundException(string message)
            : base(message)
        {
        }
    }
}

namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.RuntimeException
    {
        public FacebookException(string message)
            : base(message)
        {
        }
    }
}

using Android.Runtime;

namespace Xamarin.Facebook
{
    public interface IFacebookCallback : IJavaObject
    {
        void OnCancel();

        void OnError(FacebookException error);

        void OnSuccess(Java.Lang.Object result);
    }
}

using Android.Content;
using Android.Runtime;

namespace Xamarin.Facebook
{
    public interface ICallbackManager : IJavaObject
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }
}

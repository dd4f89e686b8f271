using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook
{
    /// <summary>The login screen: the device user signs in with <see cref="FacebookDeviceUser.AccessToken"/> (or cancels when it is null) and the screen closes with that result.</summary>
    [Activity]
    public class FacebookActivity : Activity
    {
        internal const string AccessTokenExtra = "facebookAccessToken";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var token = FacebookDeviceUser.AccessToken;
            if (string.IsNullOrEmpty(token))
            {
                SetResult(Result.Canceled);
            }
            else
            {
                var data = new Intent();
                data.PutExtra(AccessTokenExtra, token);
                SetResult(Result.Ok, data);
            }

            Finish();
        }
    }
}

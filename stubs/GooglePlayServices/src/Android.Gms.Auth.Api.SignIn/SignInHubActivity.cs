using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Gms.Auth.Api.SignIn
{
    /// <summary>The account chooser: the device user picks <see cref="GoogleDeviceUser.Email"/> (or cancels when it is null) and the screen closes with that result.</summary>
    [Activity]
    public class SignInHubActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var email = GoogleDeviceUser.Email;
            if (string.IsNullOrEmpty(email))
            {
                SetResult(Result.Canceled);
            }
            else
            {
                var data = new Intent();
                data.PutExtra(GoogleSignIn.AccountEmailExtra, email);
                SetResult(Result.Ok, data);
            }

            Finish();
        }
    }
}

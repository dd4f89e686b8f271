using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Gms.Auth.Api.SignIn
{
    /// <summary>The account chooser: the device user picks <see cref="GoogleDeviceUser.Email"/> (or cancels when it is null), the
    /// account and its token for the asked scopes go to Android's AccountManager, and the screen closes with that result.</summary>
    [Activity]
    public class SignInHubActivity : Activity
    {
        internal const string ScopeExtra = "googleSignInScope";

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
                // Picking the account grants its token for the scopes asked: Android's AccountManager keeps it.
                var account = new Android.Accounts.Account(email, GoogleDeviceUser.AccountType);
                var accountManager = Android.Accounts.AccountManager.Get(this);
                accountManager.AddAccountExplicitly(account, null, null);
                accountManager.SetAuthToken(account, Intent?.GetStringExtra(ScopeExtra), GoogleDeviceUser.AuthToken);

                var data = new Intent();
                data.PutExtra(GoogleSignIn.AccountEmailExtra, email);
                SetResult(Result.Ok, data);
            }

            Finish();
        }
    }
}

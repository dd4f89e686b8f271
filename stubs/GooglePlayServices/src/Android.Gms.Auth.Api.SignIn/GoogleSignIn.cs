using Android.Content;
using Android.Gms.Tasks;
using Task = Android.Gms.Tasks.Task;

namespace Android.Gms.Auth.Api.SignIn
{
    public static class GoogleSignIn
    {
        internal const string AccountEmailExtra = "googleSignInAccount";

        public static GoogleSignInClient GetClient(Context context, GoogleSignInOptions options) => new GoogleSignInClient(context, options);

        /// <summary>Reads the account that the sign-in screen put into its result.</summary>
        public static Task GetSignedInAccountFromIntent(Intent data)
        {
            var email = data?.GetStringExtra(AccountEmailExtra);
            if (string.IsNullOrEmpty(email))
            {
                // A failure here is a plain exception with the code in its message, not the
                // ApiException that Play services fails the task with.
                return Tasks.Tasks.ForException(new Java.Lang.Exception($"{GoogleSignInStatusCodes.SignInFailed}: {GoogleSignInStatusCodes.GetStatusCodeString(GoogleSignInStatusCodes.SignInFailed)}"));
            }

            return Tasks.Tasks.ForResult(new GoogleSignInAccount(email));
        }
    }
}

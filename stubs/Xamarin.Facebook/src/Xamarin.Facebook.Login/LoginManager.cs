using Android.App;
using Android.Content;

namespace Xamarin.Facebook.Login
{
    /// <summary>
    /// Logging in opens <see cref="FacebookActivity"/> for a result; the result, handed back through the
    /// registered callback manager, completes the callback: success with the token, or cancel.
    /// </summary>
    public sealed class LoginManager : Java.Lang.Object
    {
        private static readonly TimeSpan _tokenLifetime = TimeSpan.FromDays(60);

        private LoginManager()
        {
        }

        public static LoginManager Instance { get; } = new LoginManager();

        public LoginBehavior LoginBehavior { get; private set; } = LoginBehavior.NativeWithFallback;

        private static int LoginRequestCode => FacebookSdk.CallbackRequestCodeOffset;

        public void SetLoginBehavior(LoginBehavior loginBehavior)
        {
            LoginBehavior = loginBehavior;
        }

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            ((CallbackManager) callbackManager).RegisterHandler(LoginRequestCode, (resultCode, data) => OnLoginResult(resultCode, data, callback));
        }

        /// <summary>
        /// Ignores the permissions and LoginBehavior, while the SDK requests those permissions and
        /// picks its login flow by that behavior.
        /// </summary>
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
        {
            activity.StartActivityForResult(new Intent(activity, typeof(FacebookActivity)), LoginRequestCode);
        }

        public void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        private static void OnLoginResult(int resultCode, Intent data, IFacebookCallback callback)
        {
            var token = data?.GetStringExtra(FacebookActivity.AccessTokenExtra);
            if (resultCode != (int) Result.Ok || string.IsNullOrEmpty(token))
            {
                callback.OnCancel();
                return;
            }

            // The expiry is fixed at 60 days from now, while the SDK takes it from the login
            // response.
            var accessToken = new AccessToken(token, DateTime.UtcNow + _tokenLifetime);
            AccessToken.CurrentAccessToken = accessToken;
            callback.OnSuccess(new LoginResult(accessToken));
        }
    }
}

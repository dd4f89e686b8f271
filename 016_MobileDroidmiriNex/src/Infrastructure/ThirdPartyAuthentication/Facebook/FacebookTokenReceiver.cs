/*
 * Runs one Facebook login. Construction registers for activity results in the SDK's request code
 * range, hooks this object to the LoginManager through a callback manager, and starts a login with
 * public profile and email read permissions. OnActivityResult forwards results to the callback
 * manager, which calls OnSuccess, OnCancel or OnError. Each of these completes the task, drops the
 * range registration and logs out of Facebook.
 */
using System.Threading.Tasks;
using Common.Domain.Connection;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.App;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Android.App;
using Android.Runtime;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
    public class FacebookTokenReceiver : Java.Lang.Object, IFacebookCallback, IActivityResultsHandler
    { 
        private readonly TaskCompletionSource<RequestExternalTokenResult> _taskCompletionSource;
        private readonly ICallbackManager _callbackManager;
        private readonly System.IDisposable _activityResultsHandlerRegistration;

        private static readonly string[] _permissions = {"public_profile", "email"};

        public FacebookTokenReceiver(IMainThreadMainActivityProvider mainThreadMainActivityProvider,
            IActivityResultsService activityResultsService, 
            int facebookRequestCodeStart, int facebookRequestCodeEnd)
        {
            _taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();
            
            _callbackManager = CallbackManagerFactory.Create();
            _activityResultsHandlerRegistration = activityResultsService
                .RegisterRangeHandler(this, facebookRequestCodeStart, facebookRequestCodeEnd);
            
            LoginManager.Instance.RegisterCallback(_callbackManager, this);

            LoginManager.Instance.SetLoginBehavior(LoginBehavior.NativeWithFallback);
            LoginManager.Instance.LogInWithReadPermissions((Activity) mainThreadMainActivityProvider.MainActivity, 
                _permissions);
        }

        public void OnCancel()
        {
            // A cancel still counts as success if the SDK holds a current, unexpired access token.
            SetResultAccordingToAuthToken(AccessToken.CurrentAccessToken);
        }

        private void SetResultAccordingToAuthToken(AccessToken accessToken)
        {
            // A null token makes the comparison null == false, which is false, so null and expired
            // tokens both become a canceled result.
            var result = accessToken?.IsExpired == false
                ? new RequestExternalTokenResult(true, accessToken.Token, null)
                : new RequestExternalTokenResult(false, null, new RequestCanceledError());

            TrySetResult(result);
        }

        /// <summary>
        /// The completion source keeps only the first result, but the registration dispose and
        /// LogOut run on every call.
        /// </summary>
        private void TrySetResult(RequestExternalTokenResult result)
        {
            _activityResultsHandlerRegistration.Dispose();

            _taskCompletionSource.TrySetResult(result);
            LoginManager.Instance.LogOut();
        }

        public void OnError(FacebookException facebookException)
        {
            var error = FacebookExceptionToErrorTranslator.Translate(facebookException);

            TrySetResult(new RequestExternalTokenResult(false, null, error));
        }

        public void OnSuccess(Java.Lang.Object p0)
        {
            var loginResult = p0.JavaCast<LoginResult>();
            SetResultAccordingToAuthToken(loginResult.AccessToken);
        }

        /// <summary>
        /// Completes when one of the Facebook callbacks fires; nothing in this class adds a
        /// timeout.
        /// </summary>
        public Task<RequestExternalTokenResult> Task => _taskCompletionSource.Task;

        public void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent? data)
        {
            // Passes the Android result code as an int, which the callback manager needs to
            // dispatch to the callbacks above.
            _callbackManager.OnActivityResult(requestCode, (int)resultCode, data);
        }
    }
}

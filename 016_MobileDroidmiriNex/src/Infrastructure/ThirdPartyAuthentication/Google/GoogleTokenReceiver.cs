/*
 * Runs one Google sign-in and turns it into an OAuth access token. The constructor queues
 * UI-thread work that builds a sign-in client and starts the account chooser under a one-time
 * request code. The activity result then arrives at OnActivityResult. A successful pick goes
 * through HandleSuccess to the Android AccountManager, which is asked for a token with the profile
 * and email scopes and is waited on for up to two minutes. Every outcome, success or error, ends
 * in the single TaskCompletionSource, so only the first result counts.
 */
using System;
using System.Threading.Tasks;
using Android.Accounts;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common.Apis;
using Android.Gms.Extensions;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Runtime;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Connection;
using Java.Util.Concurrent;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Xamarin.Essentials;
using Task = System.Threading.Tasks.Task;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleTokenReceiver : IGoogleTokenReceiver, IActivityResultsHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GoogleTokenReceiver));

        /// <summary>
        /// Bundle key read from the AccountManager result to get the token string.
        /// </summary>
        private const string AuthToken = "authtoken";

        private readonly TaskCompletionSource<RequestExternalTokenResult> _taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();
        private readonly IActivityResultsService _activityResultsService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly MvxConfiguration.IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
        /// <summary>
        /// Created on the UI thread inside TryShowSelectAccountActivity, so it is null until that
        /// queued work has run.
        /// </summary>
        private GoogleSignInClient? _googleApiClient;

        public GoogleTokenReceiver(IActivityResultsService activityResultsService,
            MvxConfiguration.IUIThreadMainActivityProvider uiThreadMainActivityProvider, 
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _activityResultsService = activityResultsService;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
            TryShowSelectAccountActivity();
        }

        /// <summary>
        /// Results that arrive after the task is complete are ignored. Ok leads to token retrieval.
        /// Canceled looks for a sign-in status in the extras. Any other code becomes a plain Error
        /// naming the result code.
        /// </summary>
        async void IActivityResultsHandler.OnActivityResult(int requestCode, Result resultCode, Intent? data)
        {
            if (!_taskCompletionSource.Task.IsCompleted)
            {
                switch (resultCode)
                {
                    case Result.Ok:
                        var intentResult = await GoogleSignIn.GetSignedInAccountFromIntent(data);
                        var signInResult = intentResult.JavaCast<GoogleSignInAccount>();
                        await ProcessSucceededActivityResult(signInResult);
                        break;
                    case Result.Canceled:
                        // Without extras there is no status to inspect, so the result is a plain
                        // cancellation.
                        var extras = data?.Extras;
                        if (extras != null)
                        {
                            ProcessCanceledActivityResult(extras);
                        }
                        else
                        {
                            TrySetErrorResult(new RequestCanceledError());
                        }
                        break;
                    default:
                        TrySetErrorResult(new Error($"resultCode: {resultCode}"));
                        break;
                }
            }
        }

        public Task<RequestExternalTokenResult> Task => _taskCompletionSource.Task;

        /// <summary>
        /// Synchronous underneath: it disposes the client and returns an already-completed
        /// ValueTask.
        /// </summary>
        public ValueTask DisposeAsync()
        {
            Dispose();
            return default;
        }

        /// <summary>
        /// Must run on the UI thread, which ThreadAssert checks; the options ask for the email on
        /// top of the default sign-in.
        /// </summary>
        private GoogleSignInClient CreateGoogleApiClient()
        {
            ThreadAssert.IsUI();
            var googleSignInOptions = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
                                          .RequestEmail()
                                          .Build();

            return GoogleSignIn.GetClient(Application.Context, googleSignInOptions);
        }
        
        /// <summary>
        /// Returns before the chooser is shown, because the dispatcher runs the lambda later at
        /// Middle priority with no cancellation. The handler is registered just before
        /// StartActivityForResult, and the code it returns is the one passed there.
        /// </summary>
        private void TryShowSelectAccountActivity()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                _googleApiClient = CreateGoogleApiClient();

                var mainActivity = _uiThreadMainActivityProvider.MainActivity;
                if (mainActivity == null)
                {
                    // A missing activity ends the request without starting a sign-in.
                    TrySetErrorResult(new MainActivityAbsentError());
                    return;
                }
                
                var intent = _googleApiClient.SignInIntent;
                var requestCode = _activityResultsService.RegisterOneTimeHandler(this);
                mainActivity.StartActivityForResult(intent, requestCode);
            }, DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        /// <summary>
        /// Prefers the specific Google status error and falls back to a plain cancellation when the
        /// extras hold none.
        /// </summary>
        private void ProcessCanceledActivityResult(BaseBundle extras)
        {
            if (!TryGetErrorMessageFromStatus(extras, out var statusError))
            {
                statusError = new RequestCanceledError();
            }

            TrySetErrorResult(statusError);
        }

        /// <summary>
        /// Looks up the googleSignInStatus extra. It returns false, with error null, when the key
        /// is missing or its value is not a Statuses object; otherwise it translates the status
        /// code.
        /// </summary>
        private static bool TryGetErrorMessageFromStatus(BaseBundle? bundle, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)]out Error? error)
        {
            error = null;
            var containsKey = bundle.ContainsKey("googleSignInStatus");
            if (!containsKey)
            {
                return false;
            }

            var status = bundle.Get("googleSignInStatus") as Statuses;
            if (status == null)
            {
                return false;
            }

            error = ResultCodeToErrorTranslator.Translate(status.StatusCode);
            return true;
        }

        /// <summary>
        /// An invalid Java peer reference means the account object can't be used, so the request
        /// ends with an Interrupted sign-in error instead of reading its Account.
        /// </summary>
        private async Task ProcessSucceededActivityResult(GoogleSignInAccount signInResult)
        {
            var valid = signInResult.PeerReference.IsValid;
            if (!valid)
            {
                _logger.Warn("CTXM-9699 Interrupting google sign in. Possibly, not enough memory.");
                var interruptedError = new GoogleSignInError(GoogleSignInStatusCodes.Interrupted);
                TrySetErrorResult(interruptedError);
                return;
            }
            
            #pragma warning disable 618 
            await HandleSuccess(signInResult.Account);
            #pragma warning restore 618 
        }

        /// <summary>
        /// On API level 23 (M) and above, the token is requested straight away.
        /// </summary>
        private async Task HandleSuccess(Android.Accounts.Account account)
        {
#pragma warning disable 618  // This is fallback for SdkInt < 23
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.M)
#pragma warning restore 618
            {
                await GetAuthTokenTask(account);
                return;
            }

            // Only checks the permission and never requests it: any status other than Granted,
            // such as Denied or Unknown, ends the request with an error.
            var permissionStatus = await Permissions.CheckStatusAsync<GetAccountsAndroidPermission>();
            if (permissionStatus == PermissionStatus.Granted)
            {
                await GetAuthTokenTask(account);
            }
            else
            {
                TrySetErrorResult(new GoogleSignInError("No GET_ACCOUNTS permission. It's important when accountManager.GetAuthToken is used"));
            }
        }

        /// <summary>
        /// Returns false, with future null, when the account peer is invalid, no AccountManager
        /// exists, or GetAuthToken returns null. An empty account name or type is only logged, and
        /// the call still goes ahead.
        /// </summary>
        private bool GetAuthTokenFuture(Android.Accounts.Account account, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)]out IAccountManagerFuture? future)
        {
            var accountValid = account.PeerReference.IsValid;
            if (!accountValid)
            {
                _logger.Warn("CTXM-9699. Account is null. Usually than happens after TRIM MEMORY RunningCritical");
                future = null;
                return false;
            }
            
            var scope = GetScope();
            var mainActivity = _uiThreadMainActivityProvider.MainActivity;
            if (mainActivity == null)
            {
                TrySetErrorResult(new MainActivityAbsentError());
            }

            var accountManager = AccountManager.Get(Application.Context);
            if (accountManager == null)
            {
                future = null;
                return false;
            }
            
            if (account.Name.IsNullOrEmpty())
            {
                _logger.Warn($"CTXM-9477. Account name is: '{account.Name.ToStringOrNullValue()}'");
            }
            
            if (account.Type.IsNullOrEmpty())
            {
                _logger.Warn($"CTXM-9477. Account type is: '{account.Type.ToStringOrNullValue()}'");
            }

            // With an activity supplied, AccountManager can launch any prompt the authenticator
            // needs on it; the token type is the oauth2 scope string.
            future = accountManager.GetAuthToken(account, scope, null, (Activity?) mainActivity, null, null);
            return future != null;
        }

        private async Task GetAuthTokenTask(Android.Accounts.Account account)
        {
            const string authToken = AuthToken;
            if (GetAuthTokenFuture(account, out var future))
            {
                Bundle bundle;
                try
                {
                    // Waits at most two minutes for the bundle; a timeout or any other failure is
                    // caught below.
                    var authTokenResult = await future.GetResultAsync(2, TimeUnit.Minutes);
                    bundle = authTokenResult.JavaCast<Bundle>();
                }
                catch (Exception e)
                {
                    _logger.Warn($"Can not get auth token: {e.Message}");
                    // The sign-out is awaited before the task completes, so callers see the error
                    // only after it has finished.
                    await _googleApiClient!.SignOutAsync();
                    TrySetErrorResult(new Error($"Can not get auth token: {e.Message}"));
                    return;
                }
                // If the bundle lacks the key, GetString returns null, and that null becomes the
                // token of the success result.
                var token = bundle.GetString(authToken);
                // The Google session is signed out on every path, so the next request shows the
                // account chooser again.
                await _googleApiClient!.SignOutAsync();
                TrySetResult(new RequestExternalTokenResult(true, token, null));
            }
            else
            {
                // The failure path signs out too, like the two paths above.
                await _googleApiClient!.SignOutAsync();
                TrySetErrorResult(new Error("Can not get auth token"));
            }
        }

        /// <summary>
        /// Builds the AccountManager token type from the scopes joined by spaces after the oauth2
        /// prefix, giving "oauth2:profile email".
        /// </summary>
        private static string GetScope()
        {
            var scopes = new[]
            {
                "profile",
                "email",
            };
            return "oauth2:" + string.Join(" ", scopes);
        }

        /// <summary>
        /// The completion source keeps only the first result; later ones are dropped without
        /// notice.
        /// </summary>
        private void TrySetResult(RequestExternalTokenResult result)
        {
            _taskCompletionSource.TrySetResult(result);
        }

        private void TrySetErrorResult(Error error)
        {
            TrySetResult(new RequestExternalTokenResult(false, null, error));
        }

        /// <summary>
        /// Disposes the sign-in client only if the queued UI-thread work has already created it.
        /// </summary>
        public void Dispose()
        {
            _googleApiClient?.Dispose();
        }
    }
}

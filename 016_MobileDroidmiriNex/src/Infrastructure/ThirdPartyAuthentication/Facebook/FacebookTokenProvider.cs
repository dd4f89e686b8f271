/*
 * Hands out Facebook access tokens. On the first successful call it claims the SDK's block of
 * activity request codes with the results service. Each RequestToken then builds a fresh
 * FacebookTokenReceiver, whose task carries the result. If the SDK is not yet initialized or the
 * code range can't be reserved, the caller gets a canceled result at once. Because _initialized
 * stays false in that case, the reservation is tried again on the next call.
 */
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Connection;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Droid.miriNex.Infrastructure.App;
using System.Threading.Tasks;
using Xamarin.Facebook;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
    public class FacebookTokenProvider : IFacebookTokenProvider
    {
        /// <summary>
        /// Size of the request code block that starts at the SDK's callback offset; for example, an
        /// offset of 1000 gives Start 1000 and End 1100.
        /// </summary>
        private const int RequestCodesReservedByFacebook = 100;
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;
        private readonly IActivityResultsService _activityResultsService;

        private int _facebookRequestCodesEnd;
        private int _facebookRequestCodesStart;
        private bool _initialized;

        public FacebookTokenProvider(IMainThreadMainActivityProvider mainActivityProvider, 
            IActivityResultsService activityResultsService)
        {
            _mainActivityProvider = mainActivityProvider;
            _activityResultsService = activityResultsService;
        }

        public Task<RequestExternalTokenResult> RequestToken()
        {
            if (!EnsureSdkInitialized())
            {
                // A failure to initialize reaches the caller as a cancellation, not as a distinct
                // error.
                return Task.FromResult(new RequestExternalTokenResult(false, null, new RequestCanceledError()));
            }

            return new FacebookTokenReceiver(_mainActivityProvider, _activityResultsService, 
                _facebookRequestCodesStart, _facebookRequestCodesEnd).Task;
        }

        /// <summary>
        /// Reserves the range only once per instance. The SDK must already have been initialized
        /// somewhere else, because this method only checks it.
        /// </summary>
        private bool EnsureSdkInitialized()
        {
            if (_initialized)
            {
                return true;
            }

            var facebookSdkIsInitialized = FacebookSdk.IsInitialized;
            if (!facebookSdkIsInitialized)
            {
                _logger.Warn("FacebookSdk is not initialized.");

                return false;
            }

            if (!_initialized && facebookSdkIsInitialized)
            {
                _logger.Warn($"{nameof(FacebookTokenProvider)} is not initialized, but {nameof(FacebookSdk)} is already initialized. Looks like Activity was recreated");
            }

            _facebookRequestCodesStart = FacebookSdk.CallbackRequestCodeOffset;
            _facebookRequestCodesEnd = _facebookRequestCodesStart + RequestCodesReservedByFacebook;
            if (!_activityResultsService.ReserveRequestCodesRange(_facebookRequestCodesStart, RequestCodesReservedByFacebook))
            {
                _logger.Error($"Can't reserve Request codes(Start = {_facebookRequestCodesStart}, End = {_facebookRequestCodesEnd}) for {nameof(FacebookSdk)}.");
                return false;
            }
            
            // Set only after a successful reservation, so the logging behaviors below are added
            // once per instance.
            _initialized = true;
            
            FacebookSdk.AddLoggingBehavior(LoggingBehavior.Requests);
            FacebookSdk.AddLoggingBehavior(LoggingBehavior.IncludeRawResponses);
            FacebookSdk.AddLoggingBehavior(LoggingBehavior.Cache);

            return true;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookTokenProvider));
    }
}

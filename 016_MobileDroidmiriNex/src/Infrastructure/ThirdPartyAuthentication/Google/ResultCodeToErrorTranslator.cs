/*
 * Maps a Google sign-in status code to a domain error. Codes that are defined ConnectionResults
 * values are logged with a readable description. Network errors and cancellations get their own
 * domain errors, and the UnknownStatusCode value also counts as a cancellation. Every other code
 * becomes a GoogleApiError carrying the number.
 */
using System.Collections.Generic;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Connection;
using Mobile.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public static class ResultCodeToErrorTranslator
    {
        /// <summary>
        /// Logs under the GoogleTokenReceiver name, so these entries appear alongside that class's
        /// entries.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GoogleTokenReceiver));

        /// <summary>
        /// Treated as a cancellation even when ConnectionResults does not define it, because that
        /// check runs after the enum branch.
        /// </summary>
        private const int UnknownStatusCode = 12501;

        /// <summary>
        /// These descriptions feed only the Info log. Translate reads them with the indexer, so a
        /// defined code with no entry here throws KeyNotFoundException instead of being translated.
        /// </summary>
        private static readonly Dictionary<ConnectionResults, string> _connectionResultDescriptions = new Dictionary<ConnectionResults, string>
        {
            {ConnectionResults.ApiUnavailable, "One of the API components you attempted to connect to is not available"},
            {ConnectionResults.Canceled, "The connection was canceled"},
            {ConnectionResults.DeveloperError, "The application is misconfigured"},
            {ConnectionResults.InternalError, "An internal error occurred"},
            {ConnectionResults.Interrupted, "An interrupt occurred while waiting for the connection complete."},
            {ConnectionResults.InvalidAccount, "The client attempted to connect to the service with an invalid account name specified"},
            {ConnectionResults.LicenseCheckFailed, "The application is not licensed to the user"},
            {ConnectionResults.NetworkError, "A network error occurred"},
            {ConnectionResults.ResolutionRequired, "Completing the connection requires some form of resolution"},
            {ConnectionResults.RestrictedProfile, "The current user profile is restricted and cannot use authenticated features"},
            {ConnectionResults.ServiceDisabled, "The installed version of Google Play services has been disabled on this device"},
            {ConnectionResults.ServiceInvalid, "The version of the Google Play services installed on this device is not authentic"},
            {ConnectionResults.ServiceMissing, "Google Play services is missing on this device"},
            {ConnectionResults.ServiceMissingPermission, "Google Play service doesn't have one or more required permissions"},
            {ConnectionResults.ServiceUpdating, "Google Play service is currently being updated on this device"},
            {ConnectionResults.ServiceVersionUpdateRequired, "The installed version of Google Play services is out of date"},
            {ConnectionResults.SignInFailed, "The client attempted to connect to the service but the user is not signed in"},
            {ConnectionResults.SignInRequired, "The client attempted to connect to the service but the user is not signed in"},
            {ConnectionResults.Timeout, "The timeout was exceeded while waiting for the connection to complete"}
        };
        
        public static Error Translate(int connectionResultCode)
        {
            // IsDefined guards the cast; an undefined int would cast without error but has no
            // description to log.
            if (System.Enum.IsDefined(typeof(ConnectionResults), connectionResultCode))
            {
                var knownStatusCode = (ConnectionResults)connectionResultCode;
                _logger.Info(_connectionResultDescriptions[knownStatusCode]);

                if (knownStatusCode == ConnectionResults.NetworkError)
                {
                    return new OauthConnectionError();
                }

                if (knownStatusCode == ConnectionResults.Canceled)
                {
                    return new RequestCanceledError();
                }
            }

            // Reached by undefined codes and by defined ones other than NetworkError and Canceled;
            // for example, Timeout is logged, fails this check and returns a GoogleApiError.
            if (connectionResultCode == UnknownStatusCode)
            {
                return new RequestCanceledError();
            }
            
            // Carries the raw code rather than a description.
            return new GoogleApiError(connectionResultCode);
        }
    }
}

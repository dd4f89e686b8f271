/*
 * Sends app events to the Facebook SDK and mirrors each one to the class logger. The SDK's
 * AppEventsLogger is created on the first send after the SDK reports it is initialized, using the
 * current main activity as context. It is then cached for later calls. Sends made before that
 * point are dropped with an error log.
 */
using System.Collections.Generic;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using Mobile.Domain.CId;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services;
using Xamarin.Facebook;
using Xamarin.Facebook.AppEvents;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices
{
    public class FacebookAppEventsLogger : IFacebookAppEventsLogger
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FacebookAppEventsLogger");

        private readonly IMainThreadMainActivityProvider _mainActivityProvider;

        /// <summary>
        /// Null until EnsureSdkInitialized first succeeds, and disposed in Dispose.
        /// </summary>
        [CanBeNull] private AppEventsLogger _appEventsLogger;

        public FacebookAppEventsLogger(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
        {
            if (!EnsureSdkInitialized())
            {
                _logger.Error("SendRegistrationEvent error. FacebookSdk is not initialized");
                return;
            }

            // The enum member's name is sent as the registration method value.
            string registrationMethodText = registrationMethod.ToString();
            LogEvent("fb_mobile_complete_registration", new Dictionary<string, string>
            {
                {"fb_registration_method", registrationMethodText}
            });
        }

        public void LogEvent(string eventName, Dictionary<string, string> data)
        {
            // string.Join over a dictionary writes each KeyValuePair as "[key, value]", so
            // {"a":"1","b":"2"} becomes "[a, 1];[b, 2]".
            string eventDescription = string.Join(";", data);
            // Built before the SDK check so the failure log still shows the dropped event's name
            // and parameters.
            string logMessage = "Event: " + eventName + " Parameters: " + eventDescription;
            if (!EnsureSdkInitialized())
            {
                _logger.Error(logMessage + " log error. FacebookSdk is not initialized");
                return;
            }

            _logger.Info(logMessage);

            _appEventsLogger.NotNull()
                .LogEvent(eventName, data.ToBundle());
        }

        private bool EnsureSdkInitialized()
        {
            if (_appEventsLogger != null)
            {
                return true;
            }

            if (FacebookSdk.IsInitialized)
            {
                _appEventsLogger = AppEventsLogger.NewLogger((Context) _mainActivityProvider.MainActivity);
            }

            // Returns false without caching anything while the SDK is not initialized, so a later
            // call tries again.
            return FacebookSdk.IsInitialized && _appEventsLogger != null;
        }

        public void Dispose()
        {
            _appEventsLogger?.Dispose();
        }
    }
}

/*
 * Wraps the Segment Android SDK with an AppsFlyer integration. Initialize builds the client and
 * then installs it as the Segment singleton on the UI thread, and only that step enables Identify
 * and Track; calls made earlier are dropped. Every SDK call runs through ExecuteSafe, which logs
 * exceptions as warnings and does not rethrow them. Dispose cancels queued UI-thread work and
 * queues disposal of the Segment client.
 */
using System;
using System.Collections.Generic;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Extensions;
using ObjectExtensions = Mobile.Droid.miriNex.Extensions.ObjectExtensions;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Segment.Api
{
  public class DroidSegmentApiWrapper : Common.Infrastructure.Analytic.Segment.Api.ISegmentApiWrapper, IDisposable
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidSegmentApiWrapper");

    /// <summary>
    /// Assigned to the static conversion listener field of the AppsFlyer integration during
    /// Initialize.
    /// </summary>
    private readonly Com.Segment.Analytics.Android.Integrations.Appsflyer.AppsflyerIntegration.IConversionListenerDisplay _conversionListenerDisplay;
    private readonly Lazy<AndroidX.Lifecycle.ProcessLifecycleOwner> _lifecycleForSegment;
    private readonly IPrivateCancellationToken _privateCancellationToken;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    /// <summary>
    /// Set only on the UI thread after the singleton is installed; until then Identify and Track
    /// return immediately.
    /// </summary>
    private bool _isInitialized;


    public DroidSegmentApiWrapper(
      Com.Segment.Analytics.Android.Integrations.Appsflyer.AppsflyerIntegration.IConversionListenerDisplay conversionListenerDisplay,
      IUIThreadDispatcher uiThreadDispatcher,
      IPrivateCancellationTokenFactory cancellationTokenFactory)
    {
      _conversionListenerDisplay = conversionListenerDisplay;
      _uiThreadDispatcher = uiThreadDispatcher;
      _privateCancellationToken = cancellationTokenFactory.Create();
      _lifecycleForSegment = new Lazy<AndroidX.Lifecycle.ProcessLifecycleOwner>();
    }


    #region ISegmentApiWrapper Members

    public void Identify(string userId, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations)
    {
      if (!_isInitialized) return;

      // Enables the named integration for this call and adds a "direct" entry to the context.
      var integrationsDictionary = new Com.Segment.Analytics.Options()
        .SetIntegration(integrations, true)
        .PutContext("direct", true);

      var properties = new Com.Segment.Analytics.Traits();
      // Each name and value is logged, and the value is converted with ToJavaObject before it is
      // stored in the traits.
      foreach (var analyticsParameter in analyticEventProperties)
      {
        _logger.Info($"Name: {analyticsParameter.Name}, Value: {analyticsParameter.Value}");
        properties.PutValue(analyticsParameter.Name, analyticsParameter.Value.ToJavaObject());
      }

      // An exception from Segment is logged as a warning here and never reaches the caller.
      ExecuteSafe(() => Com.Segment.Analytics.Analytics.With(ApplicationContext.Instance).Identify(userId, properties, integrationsDictionary));
    }


    public void Track(string userId, string anonymousId, string eventName, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations)
    {
      if (!_isInitialized) return;

      var integrationsDictionary = new Com.Segment.Analytics.Options()
        .SetIntegration(integrations, true)
        .PutContext("direct", "true");

      // When a name repeats, the collision callback decides the value; OnCollision keeps the
      // second value it is given and logs both.
      var eventProperties = analyticEventProperties.ToDictionary(
        property => property.Name,
        property => (object) property.Value,
        (key, firstValue, secondValue) => OnCollision(eventName, key, firstValue, secondValue));

      var properties = new Com.Segment.Analytics.Properties();
      properties.PutAll(eventProperties);

      ExecuteSafe(() => Com.Segment.Analytics.Analytics.With(ApplicationContext.Instance).Track(eventName, properties, integrationsDictionary));
    }


    /// <summary>
    /// If the dispatched step throws, ExecuteSafe catches the exception before _isInitialized is
    /// set, so the wrapper stays inactive and later Identify and Track calls do nothing.
    /// </summary>
    public void Initialize(string segmentKey)
    {
      ExecuteSafe(() =>
      {
        // A static field: setting it affects every user of the integration in this process.
        Com.Segment.Analytics.Android.Integrations.Appsflyer.AppsflyerIntegration.Cld = _conversionListenerDisplay;
        var builder = new Com.Segment.Analytics.Analytics.Builder(ApplicationContext.Instance, segmentKey);
        // Verbose logging, attribution tracking and automatic lifecycle events are enabled
        // unconditionally.
        builder.LogLevel(Com.Segment.Analytics.Analytics.LogLevel.Verbose)
          .Use(Com.Segment.Analytics.Android.Integrations.Appsflyer.AppsflyerIntegration.Factory)
          .TrackAttributionInformation()
          .TrackApplicationLifecycleEvents();

        ExecuteSafeInUIThread(() =>
        {
          Com.Segment.Analytics.Analytics.SetSingletonInstance(builder.Build());
          _isInitialized = true;
        });
      });
    }

    private void ExecuteSafeInUIThread(Action action)
    {
      // Queued under the private token, so Dispose can cancel work that has not run yet, such as
      // an installation still waiting in the queue.
      _uiThreadDispatcher.ExecuteAsync(() => ExecuteSafe(action), DispatcherPriority.Middle, _privateCancellationToken.PublicToken);
    }

    private void ExecuteSafe(Action action)
    {
      // Exceptions of any type are swallowed after a warning is logged.
      try
      {
        action();
      }
      catch (Exception e)
      {
        _logger.Warn(e);
      }
    }

    private static object OnCollision(string eventName, string key, object firstValue, object secondValue)
    {
      _logger.Warn($"Duplicated property found in analytic event '{eventName}'. "
                   + $"Property key: '{key}', first value: '{firstValue}', second value: '{secondValue}'. Choosing second value");

      return secondValue;
    }

    #endregion


    #region IDisposable Members

    public void Dispose()
    {
      // Cancels queued work under the private token before the Segment client is disposed.
      _privateCancellationToken.TryCancel();
      _lifecycleForSegment.Value?.Dispose();
      // Queued at low priority with a token that is not tied to the private one, so the disposal
      // still runs after that token has been cancelled.
      _uiThreadDispatcher.ExecuteAsync(() => Com.Segment.Analytics.Analytics.With(ApplicationContext.Instance).Dispose(),
                                       DispatcherPriority.Low, PublicCancellationToken.None);
    }

    #endregion
  }
}

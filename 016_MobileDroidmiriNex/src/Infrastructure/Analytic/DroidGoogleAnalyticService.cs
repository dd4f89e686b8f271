/*
 * Reports screen views and events to Google Analytics through one tracker that is created on the
 * first tracking call and reused afterwards. The tracking id is read from the injected build
 * configuration at that first call, not at construction.
 */
using Android.App;
using Android.Gms.Analytics;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic
{
  public class DroidGoogleAnalyticService : IGoogleAnalyticService
  {
    private readonly IBuildConfiguration _buildConfiguration;

    private Tracker _gaTracker;


    public DroidGoogleAnalyticService(IBuildConfiguration buildConfiguration)
    {
      _buildConfiguration = buildConfiguration;
    }


    #region Implementation of IGoogleAnalyticService

    public void TrackScreen(string screenName)
    {
      var tracker = EnsureInitialized();

      // The screen name is set on the tracker itself, so it remains attached to later hits sent
      // through this tracker.
      tracker.SetScreenName(screenName);
      tracker.Send(new HitBuilders.ScreenViewBuilder().Build());
    }

    public void TrackEvent(string eventAction, string eventCategory, string eventLabel)
    {
      var tracker = EnsureInitialized();

      var sendBuilder = new HitBuilders.EventBuilder();
      sendBuilder.SetAction(eventAction);
      sendBuilder.SetCategory(eventCategory);
      sendBuilder.SetLabel(eventLabel);

      tracker.Send(sendBuilder.Build());
    }

    #endregion


    #region Methods

    private Tracker EnsureInitialized()
    {
      // Later calls reuse the cached tracker, so the dispatch period and tracking id are applied
      // only once.
      if (_gaTracker != null) return _gaTracker;

      var googleAnalytics = GoogleAnalytics.GetInstance(Application.Context.ApplicationContext);
      googleAnalytics.SetLocalDispatchPeriod(GoogleAnalyticConstants.DispatchInterval);

      _gaTracker = googleAnalytics.NewTracker(_buildConfiguration.GATrackId);

      return _gaTracker;
    }

    #endregion
  }
}

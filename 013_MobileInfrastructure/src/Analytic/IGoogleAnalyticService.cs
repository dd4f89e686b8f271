/*
 * Contract for tracking screens by name, and events by action, category and label, in that order.
 */
namespace Mobile.Infrastructure.Analytic
{
  public interface IGoogleAnalyticService
  {
    void TrackScreen(string screenName);

    void TrackEvent(string eventAction, string eventCategory, string eventLabel);
  }
}

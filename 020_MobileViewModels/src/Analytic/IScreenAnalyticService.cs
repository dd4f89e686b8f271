/*
 * Analytics tracking contract: screen views with a name that may be null, events with an optional
 * label, and initialization.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Analytic
{
    public interface IScreenAnalyticService
    {
        void TrackScreen([CanBeNull]string screenName);
        void TrackEvent(string eventName, string eventCategory, string eventLabel = null);
        void Initialize();
    }
}

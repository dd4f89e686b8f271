using Android.Runtime;
using Com.Segment.Analytics.Integrations;

namespace Com.Segment.Analytics.Android.Integrations.Appsflyer
{
    /// <summary>The AppsFlyer destination. With no network no conversion data ever arrives, so the listener is kept and never called.</summary>
    public sealed class AppsflyerIntegration : Java.Lang.Object
    {
        private AppsflyerIntegration()
        {
        }

        public static IConversionListenerDisplay Cld { get; set; }

        public static Integration.Factory Factory { get; } = new AppsflyerFactory();

        public interface IConversionListenerDisplay : IJavaObject
        {
        }

        private sealed class AppsflyerFactory : Integration.Factory
        {
            public override string Key() => "AppsFlyer";
        }
    }
}

using Com.Appsflyer;
using Com.Segment.Analytics.Android.Integrations.Appsflyer;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
  /// <summary>
  /// The one listener AppsFlyer and the Segment AppsFlyer integration are both given for
  /// install attribution data. The app acts on none of it.
  /// </summary>
  public class DroidAppsFlyerConversionListener : Java.Lang.Object, IAppsFlyerConversionListener, AppsflyerIntegration.IConversionListenerDisplay
  {
  }
}

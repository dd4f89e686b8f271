/*
 * Returns the AppsFlyer device identifier for this Android app, or null when the build uses
 * another attribution system.
 */
using Android.App;
using Common.Domain.Application.Configuration;
using Com.Appsflyer;
using Mobile.Infrastructure.Analytic.AppsFlyer;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
  public class DroidAppsFlyerIdProvider : IAppsFlyerIdProvider
  {
    #region Implementation of IAppsFlyerIdProvider

    public string Get()
    {
      // Callers must handle null: for any other attribution system the AppsFlyer SDK is never
      // queried.
      if (MobileBuildConfiguration.Instance.AttributionSystem != AttributionSystem.AppsFlyer) return null;

      var context = Application.Context.ApplicationContext;

      return AppsFlyerLib.Instance.GetAppsFlyerUID(context);
    }

    #endregion
  }
}

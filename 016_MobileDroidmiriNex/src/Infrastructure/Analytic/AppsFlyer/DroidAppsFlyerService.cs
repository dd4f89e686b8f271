using Android.App;
using Common.Domain.Application.Configuration;
using Com.Appsflyer;
using Mobile.Infrastructure.Analytic.AppsFlyer;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
  /// <summary>
  /// Starts AppsFlyer once, with the build's key and the app's conversion listener, when AppsFlyer
  /// is the build's attribution system; otherwise does nothing.
  /// </summary>
  public class DroidAppsFlyerService : IAppsFlyerService
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IAppsFlyerConversionListener _conversionListener;
    private bool _isInitialized;

    public DroidAppsFlyerService(IBuildConfiguration buildConfiguration, IAppsFlyerConversionListener conversionListener)
    {
      _buildConfiguration = buildConfiguration;
      _conversionListener = conversionListener;
    }

    public void InitializeIfNeeded()
    {
      if (_isInitialized || _buildConfiguration.AttributionSystem != AttributionSystem.AppsFlyer)
        return;

      _isInitialized = true;
      var context = Application.Context;
      AppsFlyerLib.Instance.Init(_buildConfiguration.AppsFlyerKey, _conversionListener, context);
      AppsFlyerLib.Instance.Start(context);
    }
  }
}

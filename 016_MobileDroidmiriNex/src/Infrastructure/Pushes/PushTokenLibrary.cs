/*
 * Reports the push token library as ready exactly when Google Play Services was available at
 * construction. The value is read once, so later changes in availability are not reflected.
 * ThreadKind.NotImportant is passed to the ready-status base.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Infrastructure.Pushes;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
  public class PushTokenLibrary : ReadyStatusProviderBase, IPushTokenLibrary
  {
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTokenLibrary));

    #endregion

    public PushTokenLibrary(IGooglePlayServicesAvailabilityService googlePlayServicesAvailabilityService)
      : base(ThreadKind.NotImportant)
    {
      IsReady = googlePlayServicesAvailabilityService.IsAvailable;
      _logger.Info($"{nameof(PushTokenLibrary)} isReady = {IsReady}");
    }
  }
}

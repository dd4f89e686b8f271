/*
 * Extends the shared main bootstrapper with Android steps: connection warm-up on a background task
 * after the base warm-up, and display density passed to ScaleExtensions after the base static
 * services are initialized.
 */
using System.Threading.Tasks;
using Core.Container;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
  public class DroidMainBootstrapper : MainBootstrapper
  {
    public DroidMainBootstrapper(ILifetimeScope rootContainer)
      : base(rootContainer)
    {
    }


    #region Implementation

    protected override void WarmUpServicesAsync()
    {
      base.WarmUpServicesAsync();

      // The task is not awaited, so warm-up runs in the background and its exceptions are not
      // observed here.
      Task.Run(() => WarmUpConnectionService.Instance.WarmUp());
    }

    protected override void InitializeStaticServices()
    {
      base.InitializeStaticServices();

      ScaleExtensions.Initialize(ApplicationContext.Instance.Resources.DisplayMetrics.Density);
    }

    #endregion
  }
}

/*
 * Contract exposing a single InitializeIfNeeded call for the AppsFlyer integration.
 */
namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
  public interface IAppsFlyerService
  {
    void InitializeIfNeeded();
  }
}

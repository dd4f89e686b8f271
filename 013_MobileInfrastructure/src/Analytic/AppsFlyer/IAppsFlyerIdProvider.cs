/*
 * Contract for getting the AppsFlyer identifier as a string through Get.
 */
namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
  public interface IAppsFlyerIdProvider
  {
    string Get();
  }
}

/*
 * Holds the Google Analytics dispatch interval constant, whose value is 5.
 */
namespace Mobile.Infrastructure.Analytic
{
  public static class GoogleAnalyticConstants
  {
    public const int DispatchInterval = 5;
  }
}

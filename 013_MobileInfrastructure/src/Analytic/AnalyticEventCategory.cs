/*
 * Holds the single category string constant for startup analytics events.
 */
namespace Mobile.Infrastructure.Analytic
{
  public static class AnalyticEventCategory
  {
    public const string Startup = "Startup";
  }
}

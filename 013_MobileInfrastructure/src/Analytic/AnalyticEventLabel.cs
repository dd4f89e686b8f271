/*
 * Holds a single analytics event label constant whose value is Start.
 */
namespace Mobile.Infrastructure.Analytic
{
  public static class AnalyticEventLabel
  {
    public const string Start = "Start";
  }
}

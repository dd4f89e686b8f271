/*
 * Action strings for startup analytics events, naming the kinds of application start, such as
 * cold, hot and silent.
 */
namespace Mobile.Infrastructure.Analytic
{
  public static class AnalyticEventAction
  {
    public const string ApplicationStart = "Start";

    public const string ApplicationSilentStart = "Silent start";

    public const string ApplicationHotStart = "Hot start";

    public const string ApplicationColdStart = "Cold start";
  }
}

/*
 * Holds the "unknown" placeholder used when no user id is available.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  public class EventValues
  {
    public const string UnknownValue = "unknown";
  }
}

/*
 * Scales margin level thresholds by 100 between domain and protobuf form, e.g. 150m becomes 1.5
 * and 1.5 becomes 150m.
 */
namespace Common.Infrastructure.Server.Extensions
{
  public static class ProtoCHMarginCallUpdateExtensions
  {
    public static double ToProtoMarginLevelThreshold(this decimal domainMarginLevelThreshold)
    {
      return (double)domainMarginLevelThreshold/100d;
    }

    public static decimal ToDomainMarginLevelThreshold(this double protoMarginLevelThreshold)
    {
      return (decimal)protoMarginLevelThreshold * 100m;
    }
  }
}

/*
 * Converts price alert condition types in both directions between protobuf and domain form, where
 * the domain names are the inclusive comparisons.
 */
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Extensions
{
  public static class ProtoCHPriceAlertConditionTypeExtensions
  {
    public static ConditionType ToDomainConditionType(this ProtoCHPriceAlertConditionType protoCHPriceAlertConditionType)
    {
      switch (protoCHPriceAlertConditionType)
      {
        // Greater and Less map to the OrEqual variants, and ToProtoConditionType maps them back,
        // so the two methods round-trip for listed values.
        case ProtoCHPriceAlertConditionType.Greater:
          return ConditionType.GreaterOrEqual;
        case ProtoCHPriceAlertConditionType.Less:
          return ConditionType.LessOrEqual;
        default:
          // Unlisted protobuf values go to UnknownEnumHelper with LessOrEqual as the fallback.
          return UnknownEnumHelper.HandleUnknownEnumValue(protoCHPriceAlertConditionType, ConditionType.LessOrEqual, nameof(ProtoCHPriceAlertConditionTypeExtensions));
      }
    }

    public static ProtoCHPriceAlertConditionType ToProtoConditionType(this ConditionType conditionType)
    {
      switch (conditionType)
      {
        case ConditionType.GreaterOrEqual:
          return ProtoCHPriceAlertConditionType.Greater;
        case ConditionType.LessOrEqual:
          return ProtoCHPriceAlertConditionType.Less;
        default:
          // Unlisted domain values go to UnknownEnumHelper with Less as the fallback.
          return UnknownEnumHelper.HandleUnknownEnumValue(conditionType, ProtoCHPriceAlertConditionType.Less, nameof(ProtoCHPriceAlertConditionTypeExtensions));
      }
    }
  }
}

using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Extensions
{
  public static class ProtoCHPriceAlertConditionTypeExtensions
  {
    /// <summary>
    /// Unknown server values are passed to UnknownEnumHelper with Less as the fallback.
    /// </summary>
    public static ConditionType ToDomainConditionType(this ProtoCHPriceAlertConditionType protoCHPriceAlertConditionType)
    {
      switch (protoCHPriceAlertConditionType)
      {
        case ProtoCHPriceAlertConditionType.Greater:
          return ConditionType.Greater;
        case ProtoCHPriceAlertConditionType.Less:
          return ConditionType.Less;
        default:
          return UnknownEnumHelper.HandleUnknownEnumValue(protoCHPriceAlertConditionType, ConditionType.Less, nameof(ProtoCHPriceAlertConditionTypeExtensions));
      }
    }

    /// <summary>
    /// The reverse mapping also falls back to Less, so Less is the default in both directions.
    /// </summary>
    public static ProtoCHPriceAlertConditionType ToProtoConditionType(this ConditionType conditionType)
    {
      switch (conditionType)
      {
        case ConditionType.Greater:
          return ProtoCHPriceAlertConditionType.Greater;
        case ConditionType.Less:
          return ProtoCHPriceAlertConditionType.Less;
        default:
          return UnknownEnumHelper.HandleUnknownEnumValue(conditionType, ProtoCHPriceAlertConditionType.Less, nameof(ProtoCHPriceAlertConditionTypeExtensions));
      }
    }
  }
}

/*
 * Maps the protobuf news type onto the domain EconomicEventType with one case per known value.
 * Several names change on the way, such as INFLATION to ConsumptionAndInflation and BALANCE to
 * LiquidityAndBalance.
 */
using Common.Domain.EconomicCalendar;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.EconomicCalendar
{
    public static class ProtoNewsTypeExtensions
    {
        public static EconomicEventType ToNewsType(this ProtoCIDNewsType value)
        {
            switch (value)
            {
                case ProtoCIDNewsType.EMPLOYMENT:
                    return EconomicEventType.Employment;

                // ECONOMIC_ACTIVITY maps to the combined industrial and non-industrial category,
                // not to a same-named member.
                case ProtoCIDNewsType.ECONOMIC_ACTIVITY:
                    return EconomicEventType.IndustrialAndNonIndustrialActivity;

                case ProtoCIDNewsType.INFLATION:
                    return EconomicEventType.ConsumptionAndInflation;

                case ProtoCIDNewsType.CREDIT:
                    return EconomicEventType.Credit;

                case ProtoCIDNewsType.CENTRAL_BANKS:
                    return EconomicEventType.CentralBanks;

                case ProtoCIDNewsType.CONFIDENCE_INDEX:
                    return EconomicEventType.ConfidenceIndices;

                case ProtoCIDNewsType.BALANCE:
                    return EconomicEventType.LiquidityAndBalance;

                case ProtoCIDNewsType.BONDS:
                    return EconomicEventType.Bonds;

                case ProtoCIDNewsType.HOLIDAY:
                    return EconomicEventType.Holidays;

                // Any value not listed goes to UnknownEnumHelper with Employment as the fallback
                // value and this class name as context. The switch itself never throws.
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(value, EconomicEventType.Employment, "ProtoNewsTypeExtensions");
            }
        }
    }
}

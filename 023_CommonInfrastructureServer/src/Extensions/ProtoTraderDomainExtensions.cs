using Common.Domain.Account;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoTraderDomainExtensions
    {
        public static AccountType ToDomain(this ProtoAccountType protoAccountType)
        {
            switch (protoAccountType)
            {
                // Server names are in upper snake case, so HEDGED, NETTED and SPREAD_BETTING map
                // to the Pascal case domain names.
                case ProtoAccountType.HEDGED:
                    return AccountType.Hedged;
                case ProtoAccountType.NETTED:
                    return AccountType.Netted;
                case ProtoAccountType.SPREAD_BETTING:
                    return AccountType.SpreadBetting;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoAccountType, AccountType.Hedged, nameof(ProtoTraderDomainExtensions));
            }
        }

        public static TotalMarginCalculationType ToDomain(this ProtoTotalMarginCalculationType protoType)
        {
            switch (protoType)
            {
                case ProtoTotalMarginCalculationType.Max:
                    return TotalMarginCalculationType.Max;
                case ProtoTotalMarginCalculationType.Sum:
                    return TotalMarginCalculationType.Sum;
                case ProtoTotalMarginCalculationType.Net:
                    return TotalMarginCalculationType.Net;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoType, TotalMarginCalculationType.Max, nameof(ProtoTraderDomainExtensions));
            }
        }

        public static LimitedRiskMarginCalculationStrategy ToDomain(this ProtoLimitedRiskMarginCalculationStrategy protoStrategy)
        {
            switch (protoStrategy)
            {
                case ProtoLimitedRiskMarginCalculationStrategy.Leverage:
                    return LimitedRiskMarginCalculationStrategy.Leverage;
                case ProtoLimitedRiskMarginCalculationStrategy.Gsl:
                    return LimitedRiskMarginCalculationStrategy.Gsl;
                case ProtoLimitedRiskMarginCalculationStrategy.GslAndLeverage:
                    return LimitedRiskMarginCalculationStrategy.GslAndLeverage;
                default:
                    // A strategy added on the server reaches this line and is reported with
                    // Leverage as the fallback.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoStrategy, LimitedRiskMarginCalculationStrategy.Leverage, nameof(ProtoTraderDomainExtensions));
            }
        }
    }
}

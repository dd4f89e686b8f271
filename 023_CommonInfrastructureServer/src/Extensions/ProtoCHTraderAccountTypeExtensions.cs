/*
 * Maps the protobuf trader account type to the domain AccountType for its three known values:
 * hedged, netted and spread betting.
 */
using Common.Domain.Account;
using Core.Connection.Protobuf.CId.Messages;
using Common.Infrastructure.Services;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoCHTraderAccountTypeExtensions
    {
        public static AccountType ToAccountType(this ProtoCHTraderAccountType protoAccountType)
        {
            switch (protoAccountType)
            {
                case ProtoCHTraderAccountType.HEDGED:
                    return AccountType.Hedged;

                case ProtoCHTraderAccountType.NETTED:
                    return AccountType.Netted;

                case ProtoCHTraderAccountType.SPREAD_BETTING:
                    return AccountType.SpreadBetting;

                // Any other value goes to UnknownEnumHelper with Hedged as the fallback value and
                // this class name as context.
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoAccountType, AccountType.Hedged, "ProtoCHTraderAccountTypeExtensions");
            }
        }
    }
}

/*
 * Turns a funds-under-management filter option into a protocol long range with only a lower bound,
 * from zero up to one million.
 */
using System;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
    public static class StrategyFundsInManagementExtensions
    {
        public static ProtoLongRange ToProtoLongRange(this StrategyFundsInManagement fundsInManagement)
        {
            switch (fundsInManagement)
            {
                case StrategyFundsInManagement.FromZero:
                    return new ProtoLongRange { From = 0 };
                case StrategyFundsInManagement.FromOneThousand:
                    // Non-zero thresholds are decimal amounts passed through ToProtoMoney before
                    // being stored in From, so FromTenThousand converts 10,000; FromZero assigns 0
                    // directly without that conversion.
                    return new ProtoLongRange { From = 1000m.ToProtoMoney() };
                case StrategyFundsInManagement.FromTenThousand:
                    return new ProtoLongRange { From = 10_000m.ToProtoMoney() };
                case StrategyFundsInManagement.FromFiftyThousand:
                    return new ProtoLongRange { From = 50_000m.ToProtoMoney() };
                case StrategyFundsInManagement.FromOneHundredThousand:
                    return new ProtoLongRange { From = 100_000m.ToProtoMoney() };
                case StrategyFundsInManagement.FromFiveHundredThousand:
                    return new ProtoLongRange { From = 500_000m.ToProtoMoney() };
                case StrategyFundsInManagement.FromOneMillion:
                    return new ProtoLongRange { From = 1_000_000m.ToProtoMoney() };
                default: 
                    // Unlisted values throw ArgumentOutOfRangeException; no case sets an upper
                    // bound.
                    throw new ArgumentOutOfRangeException(nameof(fundsInManagement), fundsInManagement, null);
            }
        }
    }
}

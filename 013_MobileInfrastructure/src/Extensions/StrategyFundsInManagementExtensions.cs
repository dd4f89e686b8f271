using System;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
    public static class StrategyFundsInManagementExtensions
    {
        /// <summary>
        /// Thresholds are written as decimal amounts and turned into the wire's long value by
        /// ToProtoMoney.
        /// </summary>
        public static ProtoLongRange ToProtoLongRange(this StrategyFundsInManagement fundsInManagement)
        {
            switch (fundsInManagement)
            {
                case StrategyFundsInManagement.All:
                    // All passes a raw 0 without ToProtoMoney. The other cases must keep going
                    // through the conversion, or the bounds would be on a different scale.
                    return new ProtoLongRange { From = 0 };
                case StrategyFundsInManagement.MoreThenThousand:
                    return new ProtoLongRange { From = 1000m.ToProtoMoney() };
                case StrategyFundsInManagement.MoreThenTenThousands:
                    return new ProtoLongRange { From = 10_000m.ToProtoMoney() };
                case StrategyFundsInManagement.MoreThenFiftyThousands:
                    return new ProtoLongRange { From = 50_000m.ToProtoMoney() };
                case StrategyFundsInManagement.MoreThenOneHundredThousands:
                    return new ProtoLongRange { From = 100_000m.ToProtoMoney() };
                case StrategyFundsInManagement.MoreThenFiveHundredThousands:
                    return new ProtoLongRange { From = 500_000m.ToProtoMoney() };
                case StrategyFundsInManagement.MoreThenMillion:
                    return new ProtoLongRange { From = 1_000_000m.ToProtoMoney() };
                default: 
                    throw new ArgumentOutOfRangeException(nameof(fundsInManagement), fundsInManagement, null);
            }
        }
    }
}

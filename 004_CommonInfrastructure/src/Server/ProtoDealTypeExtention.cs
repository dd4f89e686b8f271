/*
 * Maps wire-level deal types onto domain deal types, with one case per known value.
 */
using Common.Domain;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server
{
    public static class ProtoDealTypeExtention
    {
        public static DealType ToDealType(this ProtoDealType positionSide)
        {
            // Stoploss and Takeprofit become the DealIs variants. Any other value goes to the
            // unknown-enum helper, with Buy as the fallback and this class name as context.
            switch (positionSide)
            {
                case ProtoDealType.Buy:
                    return DealType.Buy;
                case ProtoDealType.Sell:
                    return DealType.Sell;
                case ProtoDealType.Stoploss:
                    return DealType.DealIsStopLoss;
                case ProtoDealType.Takeprofit:
                    return DealType.DealIsTakeProfit;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(positionSide, DealType.Buy, nameof(ProtoDealTypeExtention));
            }
        }
    }
}

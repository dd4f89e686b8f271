/*
 * Converts the protobuf trading mode of a symbol into the domain TradingMode.
 */
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
  public static class ExtendedSymbolStatusExtensions
  {
    public static TradingMode ToDomain(this ProtoTradingMode protoTradingMode)
    {
      switch (protoTradingMode)
      {
        case ProtoTradingMode.Enabled:
          return TradingMode.FullAccess;
        // A disabled symbol maps to DisabledWithPendingOrderExecution, not to a plain disabled
        // state.
        case ProtoTradingMode.Disabled:
          return TradingMode.DisabledWithPendingOrderExecution;
        case ProtoTradingMode.CloseOnly:
          return TradingMode.CloseOnly;
        case ProtoTradingMode.CloseModeOnly:
          return TradingMode.CloseModeOnly;
        default:
          // Values outside the four listed cases go to UnknownEnumHelper, with
          // DisabledWithPendingOrderExecution as the fallback and this class's name.
          return UnknownEnumHelper.HandleUnknownEnumValue(protoTradingMode, TradingMode.DisabledWithPendingOrderExecution, nameof(ExtendedSymbolStatusExtensions));
      }
    }
  }
}

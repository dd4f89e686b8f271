/*
 * Maps protobuf trade sides to domain sides, and any value other than Buy or Sell goes to
 * UnknownEnumHelper with Buy as the fallback.
 */
using Common.Domain;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Extensions
{
	public static class ProtoTradeSideExtensions
	{
		public static TradeSide ToTradeSide(this ProtoTradeSide positionSide)
		{
			switch (positionSide)
			{
				case ProtoTradeSide.Buy:
					return TradeSide.Buy;
				case ProtoTradeSide.Sell:
					return TradeSide.Sell;
				default:
					return UnknownEnumHelper.HandleUnknownEnumValue(positionSide, TradeSide.Buy, nameof(ProtoTradeSideExtensions));
			}
		}
	}
}

/*
 * Represents the take-profit on an open position. Each command rebuilds the existing stop-loss
 * from the position's price, trigger method, trailing flag and guaranteed flag. This way the
 * stop-loss is sent again unchanged while only the take-profit is cleared or replaced with the new
 * price. It adds no state of its own, so it stays removable and refreshes only through the
 * position updates that the base class relays.
 */
using Common.Domain.Protection;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Domain.Protection.TakeProfit
{
	public class TakeProfitPositionProtection : PositionProtectionBase
	{
		public override string Title { get; } = MobileStrings.TP;
		
		public override ProtectionType ProtectionType { get; } = ProtectionType.TakeProfit;

		public TakeProfitPositionProtection(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
			: base(position, tradeCommandFactory, tradingCommandService)
		{
		}

		public override decimal? ProtectionPrice => Position.TakeProfit;
		
		protected override ITradeCommand CreateRemoveProtectionCommand()
		{
			var newStopLoss = AbsoluteStopLoss.TryCreate(Position.StopLoss, Position.StopLossTriggerMethod, Position.IsStopLossTrailing, Position.IsGuaranteedStopLoss);

			// Passing null as the take-profit removes it, while the stop-loss is sent as rebuilt
			// from current values.
			return TradeCommandFactory.ModifyPositionCommand(Position, newStopLoss, null, false);
		}

		protected override ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice)
		{
			// Here a missing trigger method falls back to Trade, whereas removal passes the
			// position's value through unchanged.
			var stopLoss = AbsoluteStopLoss.TryCreate(Position.StopLoss, Position.StopLossTriggerMethod ?? OrderTriggerMethod.Trade, Position.IsStopLossTrailing, Position.IsGuaranteedStopLoss);

			// The double price is cast straight to decimal? and becomes the new take-profit, so a
			// null argument also clears it.
			return TradeCommandFactory.ModifyPositionCommand(Position, stopLoss, (decimal?) newProtectionPrice, false);
		}
	}
}

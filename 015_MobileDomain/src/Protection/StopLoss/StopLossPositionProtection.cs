/*
 * Represents the stop-loss on an open position. The Title and IsRemovable rules match the
 * pending-order variant. Commands are modify-position commands that keep the position's current
 * take-profit and change only the stop-loss. A stop-loss state source for the position's symbol is
 * created eager. Its invalidation is relayed as Updated, in addition to the position updates that
 * the base class relays. Dispose releases the source before the base detaches from the position.
 */
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Core.Container;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Domain.Protection.StopLoss
{
	public class StopLossPositionProtection : PositionProtectionBase
	{
		private readonly IEagerValueSource<Common.Domain.Protection.StopLoss.StopLossState> _stopLossStateValueSource;

		public StopLossPositionProtection(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService, IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory)
			: base(position, tradeCommandFactory, tradingCommandService)
		{
			_stopLossStateValueSource = stopLossStateValueSourceFactory.Create(position.Symbol).AsEager();
			_stopLossStateValueSource.Invalidated += OnStopLossStateValueInvalidated;
		}

		public override string Title
		{
			get
			{
				// Trailing takes precedence over guaranteed, so a trailing guaranteed stop shows
				// TSL.
				return Position.IsStopLossTrailing ? MobileStrings.TSL :
					!Position.IsGuaranteedStopLoss ? MobileStrings.SL : MobileStrings.GSL;
			}
		}

		public override ProtectionType ProtectionType { get; }

		public override decimal? ProtectionPrice => Position.StopLoss;

		public override bool IsRemovable => _stopLossStateValueSource.Value == StopLossState.FullAccess;

		private void OnStopLossStateValueInvalidated()
		{
			RaiseUpdated();
		}

		protected override ITradeCommand CreateRemoveProtectionCommand()
		{
			// A null stop-loss clears it, while the current TakeProfit is passed back so it stays
			// in place.
			return TradeCommandFactory.ModifyPositionCommand(Position, null, Position.TakeProfit, false);
		}

		protected override ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice)
		{
			// The new price keeps the position's trailing and guaranteed flags. A missing trigger
			// method becomes the enum's default value through GetValueOrDefault. TryCreate decides
			// what a null price yields.
			var newStopLoss = AbsoluteStopLoss.TryCreate((decimal?)newProtectionPrice, Position.StopLossTriggerMethod.GetValueOrDefault(), Position.IsStopLossTrailing, Position.IsGuaranteedStopLoss);

			return TradeCommandFactory.ModifyPositionCommand(Position, newStopLoss, Position.TakeProfit, false);
		}

		public override void Dispose()
		{
			_stopLossStateValueSource.Invalidated -= OnStopLossStateValueInvalidated;
			_stopLossStateValueSource.Dispose();

			base.Dispose();
		}
	}
}

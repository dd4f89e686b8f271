/*
 * Adapts a live trading position to the shared protection contract. Symbol, side, size, entry
 * price and the guaranteed flag are read from the position on each access, not copied. The
 * position's Updated event is relayed as this object's Updated event from construction until
 * Dispose detaches the handler.
 */
using Common.Domain.Protection;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;

namespace Mobile.Domain.Protection
{
	public abstract class PositionProtectionBase : ProtectionBase, IPositionProtection
	{
		protected PositionProtectionBase(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
			: base(tradeCommandFactory, tradingCommandService)
		{
			Position = position;

			Position.Updated += OnPositionUpdated;
		}

		public bool IsGuaranteedStopLoss => Position.IsGuaranteedStopLoss;

		public IPosition Position { get; }

		public override Common.Domain.Symbols.ISymbol Symbol => Position.Symbol;

		public override Common.Domain.TradeSide TradeSide => Position.TradeSide;

		public override Common.Domain.Sizes.Size Size => Position.Size;

		public override decimal EntryPrice => Position.EntryPrice;

		private void OnPositionUpdated(IPosition position)
		{
			RaiseUpdated();
		}

		/// <summary>
		/// Subclasses that override Dispose call this, so the position no longer holds a reference
		/// to the protection after disposal.
		/// </summary>
		public override void Dispose()
		{
			Position.Updated -= OnPositionUpdated;
		}
	}
}

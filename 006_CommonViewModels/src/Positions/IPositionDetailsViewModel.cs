/*
 * Exposes one position's display data to the UI: identity, side, status, symbol, volume, prices,
 * protection distances, swap, profit strings and commissions. It notifies listeners through
 * property-change notifications, the INotifyUpdated contract, and the ProfitChanged and
 * Recalculated events. It must be disposed.
 */
using System;
using System.ComponentModel;
using Common.Domain;
using Common.Domain.Equality;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface IPositionDetailsViewModel : INotifyPropertyChanged, INotifyUpdated, IDisposable
	{
		decimal? Stake { get; }

		[NotNull]
		ICommissionsViewModel UnrealizedCommissionsViewModel { get; }

		TradeSide TradeSide { get; }

		long PositionId { get; }

		[NotNull]
		string Label { get; }

		PositionStatus Status { get; }
		[NotNull]
		string QuantityString { get; }
		DateTime LastUpdateDateTime { get; }
		[CanBeNull]
		string Comment { get; }
		[NotNull]
		string SwapString { get; }

		/// <summary>
		/// Both protection distances are nullable, so consumers must handle a missing value.
		/// </summary>
		decimal? DistanceInPipsForStopLoss { get; }

		decimal? DistanceInPipsForTakeProfit { get; }
		[NotNull]
		string GrossProfitString { get; }

		[NotNull]
		string NetProfitString { get; }

		[NotNull]
		string SymbolName { get; }

		bool GuaranteedStopLoss { get; }

		[NotNull]
		ISymbol Symbol { get; }

		decimal Volume { get; }

		DateTime OpenDateTime { get; }

		/// <summary>
		/// The entry, take-profit and stop-loss quotes are nullable and may be absent.
		/// </summary>
		[CanBeNull]
		Quote? EntryPrice { get; }

		[CanBeNull]
		Quote? TakeProfit { get; }

		[CanBeNull]
		Quote? StopLoss { get; }
		[CanBeNull]
		string Channel { get; }
		event Action ProfitChanged;

		event Action Recalculated;
	}
}

/*
 * Maps a SymbolState to a status icon and a localized tooltip, and sorts states into a disabled
 * set and a market-break set. The sets line up with the icon mapping: IsSymbolDisabled covers
 * exactly the states shown as Unknown or Closed, and IsMarketBreak covers exactly those shown as
 * MarketBreak. Both mappers throw ArgumentOutOfRangeException for a value with no case, so a new
 * enum member needs a case in each.
 */
using System;
using Common.Domain.Symbols.SymbolStatus;
using Mobile.LocalizedStrings;

namespace Common.Domain.Symbols
{
	public static class SymbolStateExtensions
	{
		/// <summary>
		/// Several states share one icon, so the account-level close-only and short-disabled
		/// variants get the same icon as their market-wide counterparts.
		/// </summary>
		public static SymbolStatusIcon ToSymbolStatusIcon(this SymbolState symbolState)
		{
			switch (symbolState)
			{
				case SymbolState.Unknown:
				case SymbolState.Absent:
				case SymbolState.NotApplicable:
					return SymbolStatusIcon.Unknown;

				case SymbolState.TradingEnabledAndMarketOpen:
					return SymbolStatusIcon.Open;

				case SymbolState.TradingEnabledAndMarketClose:
				case SymbolState.CloseOnlyAndMarketClose:
				case SymbolState.ShortTradingDisabledAndMarketClose:
				case SymbolState.CloseOnlyForAccountAndMarketClose:
					return SymbolStatusIcon.MarketBreak;

				case SymbolState.FullyDisabled:
				case SymbolState.DisabledForLr:
				case SymbolState.FullyDisabledForAccount:
					return SymbolStatusIcon.Closed;

				case SymbolState.TradingDisabledWithPendingsExecution:
				case SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution:
					return SymbolStatusIcon.PendingOrdersAvailable;

				case SymbolState.CloseOnlyAndMarketOpen:
				case SymbolState.CloseOnlyForAccountAndMarketOpen:
					return SymbolStatusIcon.ClosingOnly;

				case SymbolState.ShortTradingDisabledAndMarketOpen:
					return SymbolStatusIcon.LongOnly;

				default: throw new ArgumentOutOfRangeException(nameof(symbolState));
			}
		}

		public static string ToToolTip(this ISymbolStatus symbolStatus)
		{
			// A null status gives a null tooltip instead of an exception; otherwise the text comes
			// from the status's SymbolState.
			if (symbolStatus == null)
			{
				return null;
			}

			return ToToolTip(symbolStatus.SymbolState);
		}

		public static string ToToolTip(this SymbolState symbolState)
		{
			switch (symbolState)
			{
				case SymbolState.Unknown:
					return MobileStrings.Unknown;
				case SymbolState.Absent:
					return MobileStrings.Trading_TheSymbolsAbsentOrLoadingNow;

				// The tooltip grouping is not the icon grouping: NotApplicable, the
				// pending-execution states and the market-wide close-only states all get the
				// disabled text.
				case SymbolState.NotApplicable:
				case SymbolState.FullyDisabled:
				case SymbolState.TradingDisabledWithPendingsExecution:
				case SymbolState.CloseOnlyAndMarketOpen:
				case SymbolState.CloseOnlyAndMarketClose:
				case SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution:
					return MobileStrings.Trading_TradingForThisSymbolIsDisabled;

				case SymbolState.TradingEnabledAndMarketOpen:
					return MobileStrings.Trading_TheSymbolIsOpenForTrading;

				case SymbolState.TradingEnabledAndMarketClose:
				case SymbolState.ShortTradingDisabledAndMarketClose:
				case SymbolState.CloseOnlyForAccountAndMarketClose:
					return MobileStrings.Trading_TheMarketForThisSymbolIsClosed;

				case SymbolState.ShortTradingDisabledAndMarketOpen:
					return MobileStrings.Trading_ShortTradingForThisSymbolIsDisabled;

				case SymbolState.DisabledForLr:
					return MobileStrings.Trading_LrAccountsAreNotSupportedForThisMarket;

				case SymbolState.FullyDisabledForAccount:
					return MobileStrings.Trading_TradingForThisAccountIsDisabled;
				case SymbolState.CloseOnlyForAccountAndMarketOpen:
					return MobileStrings.Trading_CloseOnlyForAccount;


				default: throw new ArgumentOutOfRangeException(nameof(symbolState));
			}
		}

		/// <summary>
		/// True for the six disabled states and the four market-closed states. The other states
		/// handled above return false: open, close-only while open, short-disabled while open, and
		/// pending execution.
		/// </summary>
		public static bool IsSymbolDisabledOrMarketBreak(this SymbolState symbolState)
		{
			return symbolState.IsSymbolDisabled() || symbolState.IsMarketBreak();
		}

		public static bool IsSymbolDisabled(this SymbolState symbolState)
		{
			// Unknown, Absent and NotApplicable count as disabled, so a symbol whose state is not
			// yet known is treated like a disabled one.
			switch (symbolState)
			{
				case SymbolState.Unknown:
				case SymbolState.Absent:
				case SymbolState.NotApplicable:
				case SymbolState.FullyDisabled:
				case SymbolState.DisabledForLr:
				case SymbolState.FullyDisabledForAccount:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Private, so callers reach it only through IsSymbolDisabledOrMarketBreak.
		/// </summary>
		private static bool IsMarketBreak(this SymbolState symbolState)
		{
			switch (symbolState)
			{
				case SymbolState.TradingEnabledAndMarketClose:
				case SymbolState.CloseOnlyAndMarketClose:
				case SymbolState.ShortTradingDisabledAndMarketClose:
				case SymbolState.CloseOnlyForAccountAndMarketClose:
					return true;

				default:
					return false;
			}
		}
	}
}

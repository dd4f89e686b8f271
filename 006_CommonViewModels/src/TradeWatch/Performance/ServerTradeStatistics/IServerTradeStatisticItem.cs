/*
 * One statistic row: a name, a type, a tooltip, and nullable values for all trades, long trades
 * and short trades.
 */
using Common.Domain.TradeStatistics;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticItem
	{
		string Name { get; }

		decimal? All { get; }

		decimal? Long { get; }

		decimal? Short { get; }

		TradeStatisticItemType Type { get; }

		string ToolTip { get; }
	}
}

/*
 * The display form of a statistic item, with every field as a non-null string.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticItemViewModel
	{
		[NotNull]
		string Name { get; }

		[NotNull]
		string All { get; }

		[NotNull]
		string Long { get; }

		[NotNull]
		string Short { get; }
		[NotNull]
		string ToolTip { get; }
	}
}

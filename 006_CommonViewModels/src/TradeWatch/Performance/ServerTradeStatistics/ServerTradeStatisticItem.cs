/*
 * Immutable holder for one trade statistic row: a display name, nullable all, long and short
 * values, a type that later decides how those values are formatted, and a tooltip. The factory
 * below is exported as a single shared instance and constructs a new row on each call.
 */
using Core.Container.Attributes;
using Common.Domain.TradeStatistics;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public class ServerTradeStatisticItem : IServerTradeStatisticItem
    {
        public ServerTradeStatisticItem(string name, decimal? all, decimal? @long, decimal? @short, TradeStatisticItemType type, string toolTip)
        {
            Name = name;
            All = all;
            Long = @long;
            Short = @short;
            Type = type;
            ToolTip = toolTip;
        }

        public string Name { get; }
        public decimal? All { get; }
        public decimal? Long { get; }
        public decimal? Short { get; }
        public TradeStatisticItemType Type { get; }
        public string ToolTip { get; }
    }

    [Export(InstanceKind.Single, typeof(IServerTradeStatisticItemFactory))]
    public class ServerTradeStatisticItemFactory : IServerTradeStatisticItemFactory
    {
        /// <summary>
        /// Each call returns a fresh object with no validation, so null values and null strings
        /// pass straight through.
        /// </summary>
        public IServerTradeStatisticItem Create(string name, decimal? all, decimal? @long, decimal? @short,
                                                TradeStatisticItemType type, string toolTip)
        {
            return new ServerTradeStatisticItem(name, all, @long, @short, type, toolTip);
        }
    }
}

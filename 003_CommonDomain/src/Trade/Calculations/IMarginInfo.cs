/*
 * Declares the used margin of one position, keyed by symbol name and trade side.
 */
namespace Common.Domain.Trade.Calculations
{
    public interface IMarginInfo
    {
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        decimal UsedMargin { get; }
    }
}

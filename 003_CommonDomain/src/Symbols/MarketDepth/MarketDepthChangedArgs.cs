/*
 * Event data naming the symbol whose depth changed, the set of prices touched and the kind of
 * change.
 */
namespace Common.Domain.Symbols.MarketDepth
{
  public class MarketDepthChangedArgs
  {
    public long SymbolId { get; }
    public IPricesSet ChangedPrices { get; }
    public MarketDepthChangeType ChangeType { get; }

    public MarketDepthChangedArgs(long symbolId, IPricesSet changedPrices, MarketDepthChangeType changeType)
    {
      SymbolId = symbolId;
      ChangedPrices = changedPrices;
      ChangeType = changeType;
    }
  }
}

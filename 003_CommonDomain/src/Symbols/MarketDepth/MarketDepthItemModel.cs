/*
 * Immutable single depth entry: its size as Volume, its price as a Quote, and the id used to find
 * it again for deletion.
 */
using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
  public class MarketDepthItemModel : IMarketDepthItemModel
  {
    public MarketDepthItemModel(decimal volume, Quote price, ulong id)
    {
      Volume = volume;
      Price = price;
      Id = id;
    }

    public decimal Volume { get; }
    public Quote Price { get; }
    public UInt64 Id { get; }
  }
}

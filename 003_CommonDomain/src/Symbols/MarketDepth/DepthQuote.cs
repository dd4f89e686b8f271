/*
 * Immutable value carrying one depth entry's id, price and size; the depth model turns each into
 * an item keyed by EntryId.
 */
namespace Common.Domain.Symbols.MarketDepth
{
  public struct DepthQuote
  {
    public ulong EntryId { get; }
    public decimal Price { get; }
    public decimal Size { get; }

    public DepthQuote(ulong entryId, decimal price, decimal size)
    {
      EntryId = entryId;
      Price = price;
      Size = size;
    }
  }
}

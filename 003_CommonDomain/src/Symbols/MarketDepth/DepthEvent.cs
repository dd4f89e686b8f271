using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth
{
  /// <summary>
  /// One change of a symbol's market depth: entries added (or replaced, by id) and entries removed.
  /// </summary>
  public class DepthEvent
  {
    public DepthEvent(IEnumerable<DepthQuote> newEntries, IEnumerable<ulong> deletedEntriesIds)
    {
      NewEntries = newEntries;
      DeletedEntriesIds = deletedEntriesIds;
    }

    public IEnumerable<DepthQuote> NewEntries { get; }

    /// <summary>
    /// May be null when nothing was removed.
    /// </summary>
    public IEnumerable<ulong> DeletedEntriesIds { get; }
  }
}

/*
 * Identifies a subscription by its symbol ids and the context id it was made under; log text joins
 * the ids, so [3, 8] gives "3, 8".
 */
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
  public class SymbolSubscriptionKey : ISubscriptionKey
  {
    public SymbolSubscriptionKey(long[] symbolIds, int contextId)
    {
      SymbolIds = symbolIds;
      ContextId = contextId;
    }

    public int ContextId { get; }
    public long[] SymbolIds { get; }

    public string GetStringRepresentationForLogger()
    {
      return SymbolIds.JoinToString(", ");
    }
  }
}

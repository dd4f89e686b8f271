/*
 * Adapts a delegate to the quotes-changed listener interface, so a caller can pass a lambda that
 * receives the symbol and its change flags on each notification.
 */
namespace Common.Domain.Symbols.Quotes
{
  public class QuotesChangedEventListener : IQuotesChangedListener
  {
    public delegate void QuotesChangedListenerDelegate(ISymbol quotes, IQuoteChangedFlags flags);

    private readonly QuotesChangedListenerDelegate _delegate;

    public QuotesChangedEventListener(QuotesChangedListenerDelegate @delegate)
    {
      _delegate = @delegate;
    }

    public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
      _delegate(symbol, quoteChangedFlags);
    }
  }
}

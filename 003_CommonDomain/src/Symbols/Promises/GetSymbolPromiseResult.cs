/*
 * Result of fetching one symbol. The first constructor takes the success flag as given and leaves
 * Error null; the second always marks failure with the given error.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Promises
{
  public class GetSymbolPromiseResult : PromiseResult
  {
    public GetSymbolPromiseResult(bool succeed, ISymbol symbol) : base(succeed)
    {
      Symbol = symbol;
    }

    public GetSymbolPromiseResult(GetSymbolError error) : base(false)
    {
      Error = error;
    }

    public ISymbol Symbol { get; }
    public GetSymbolError? Error { get; }
  }
}

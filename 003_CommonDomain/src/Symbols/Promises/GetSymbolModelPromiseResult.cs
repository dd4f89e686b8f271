/*
 * Result of fetching one symbol, created only through its two factories. It holds either success
 * with the symbol and no error, or failure with no symbol.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Promises
{
  public class GetSymbolModelPromiseResult : PromiseResult
  {
    /// <summary>
    /// The constructor is private, so instances come only from the factories and a symbol never
    /// sits beside a failure flag.
    /// </summary>
    private GetSymbolModelPromiseResult(bool succeed, ISymbol symbolModel, GetSymbolError? error) : base(succeed)
    {
      Error = error;
      SymbolModel = symbolModel;
    }

    public ISymbol SymbolModel { get; }
    public GetSymbolError? Error { get; }

    public static GetSymbolModelPromiseResult CreateSuccess(ISymbol symbol)
    {
      return new GetSymbolModelPromiseResult(true, symbol, null);
    }

    public static GetSymbolModelPromiseResult CreateFailed(GetSymbolError? error)
    {
      return new GetSymbolModelPromiseResult(false, null, error);
    }
  }
}

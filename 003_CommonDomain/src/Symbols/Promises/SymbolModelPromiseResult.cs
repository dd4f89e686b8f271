/*
 * Result holding a symbol model on success; a failure carries no symbol and no error detail.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Promises
{
  public class SymbolModelPromiseResult : PromiseResult
  {
    public SymbolModelPromiseResult(ISymbol symbolModel) : base(true)
    {
      SymbolModel = symbolModel;
    }

    private SymbolModelPromiseResult(bool succeed) : base(succeed)
    {
    }

    public ISymbol SymbolModel { get; }

    /// <summary>
    /// Each read builds a new failed instance rather than sharing one.
    /// </summary>
    public static SymbolModelPromiseResult Failed => new SymbolModelPromiseResult(false);
  }
}

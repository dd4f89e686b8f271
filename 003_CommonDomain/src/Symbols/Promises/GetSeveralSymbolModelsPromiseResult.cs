/*
 * Result of fetching several symbols at once, built through three factories: full success, partial
 * and failed. A partial result reports failure, yet it still carries the symbols that were
 * obtained, together with the error.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Promises
{
  public class GetSeveralSymbolModelsPromiseResult : PromiseResult
  {
    public GetSeveralSymbolModelsPromiseResult(bool succeed, bool isPartial, IReadOnlyCollection<ISymbol> symbolModels, GetSymbolError? error) : base(succeed)
    {
      SymbolModels = symbolModels;
      Error = error;
      IsPartial = isPartial;
    }

    public IReadOnlyCollection<ISymbol> SymbolModels { get; }
    public bool IsPartial { get; }
    public GetSymbolError? Error { get; }

    public override string ToString()
    {
      // The symbol list is left out of the text; only the partial flag and the error are printed.
      return $"{nameof(GetSeveralSymbolModelsPromiseResult)}: {nameof(IsPartial)} = {IsPartial}, {nameof(Error)} = {Error}";
    }

    public static GetSeveralSymbolModelsPromiseResult CreateSuccess(IReadOnlyCollection<ISymbol> symbols)
    {
      return new GetSeveralSymbolModelsPromiseResult(true, false, symbols, null);
    }

    public static GetSeveralSymbolModelsPromiseResult CreatePartial(IReadOnlyCollection<ISymbol> symbols, GetSymbolError? error)
    {
      // Partial is not counted as success, so callers that check only the success flag will pass
      // over the symbols delivered here.
      return new GetSeveralSymbolModelsPromiseResult(false, true, symbols, error);
    }

    public static GetSeveralSymbolModelsPromiseResult CreateFailed(GetSymbolError? error)
    {
      // Failed results share one static empty array, so SymbolModels is never null for them and
      // callers can enumerate it without a check.
      return new GetSeveralSymbolModelsPromiseResult(false, false, _emptySymbolModels, error);
    }
    
    private static readonly ISymbol[] _emptySymbolModels = new ISymbol[] {};
  }
}

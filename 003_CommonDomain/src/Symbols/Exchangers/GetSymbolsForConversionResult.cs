using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// The symbols an amount is converted through from one asset to another.
    /// </summary>
    public class GetSymbolsForConversionResult : PromiseResult
    {
        public static readonly GetSymbolsForConversionResult Failed = new GetSymbolsForConversionResult(false, new ISymbol[0]);

        public GetSymbolsForConversionResult(bool succeed, IReadOnlyCollection<ISymbol> symbolModels) : base(succeed)
        {
            SymbolModels = symbolModels;
        }

        public IReadOnlyCollection<ISymbol> SymbolModels { get; }
    }
}

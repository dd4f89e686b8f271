namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// The same lookup as ISymbolsForConversionProvider, with the promise of each pair of assets
    /// kept and shared until readiness changes.
    /// </summary>
    public interface ISymbolsForConversionCachedProvider : ISymbolsForConversionProvider
    {
    }
}

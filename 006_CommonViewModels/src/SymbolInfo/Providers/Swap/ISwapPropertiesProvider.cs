namespace Common.ViewModels.SymbolInfo.Providers.Swap
{
    /// <summary>
    /// Swap rows of the symbol info screen.
    /// </summary>
    public interface ISwapPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}

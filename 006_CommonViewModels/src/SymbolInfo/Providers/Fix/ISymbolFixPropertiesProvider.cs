namespace Common.ViewModels.SymbolInfo.Providers.Fix
{
    /// <summary>
    /// FIX API rows of the symbol info screen.
    /// </summary>
    public interface ISymbolFixPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}

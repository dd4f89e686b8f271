namespace Common.ViewModels.SymbolInfo.Providers.Size
{
    /// <summary>
    /// Size and volume rows of the symbol info screen.
    /// </summary>
    public interface ISymbolSizePropertiesProvider : ISymbolPropertiesProvider
    {
    }
}

namespace Common.ViewModels.SymbolInfo.Providers.Positions
{
    /// <summary>
    /// Open positions rows of the symbol info screen.
    /// </summary>
    public interface IPositionsPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}

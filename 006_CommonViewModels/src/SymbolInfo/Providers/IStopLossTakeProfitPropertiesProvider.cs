namespace Common.ViewModels.SymbolInfo.Providers
{
    /// <summary>
    /// Stop loss and take profit rows of the symbol info screen.
    /// </summary>
    public interface IStopLossTakeProfitPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}

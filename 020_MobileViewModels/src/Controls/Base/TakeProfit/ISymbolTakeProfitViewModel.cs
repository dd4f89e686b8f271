namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
    /// <summary>
    /// Take profit editor bound to one symbol.
    /// </summary>
    public interface ISymbolTakeProfitViewModel : ISymbolProtectionViewModel
    {
    }
}

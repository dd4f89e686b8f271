/*
 * Callback that is told which asset exchanger's rate changed.
 */
namespace Common.Domain.Symbols.Exchangers
{
    public interface IExchangeRateChangedListener
    {
        void OnExchangeRateChanged(IAssetExchanger exchanger);
    }
}

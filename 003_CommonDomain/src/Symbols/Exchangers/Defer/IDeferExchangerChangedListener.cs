/*
 * Callback that receives the deferred exchanger whose state changed.
 */
namespace Common.Domain.Symbols.Exchangers.Defer
{
    public interface IDeferExchangerChangedListener
    {
        void OnDeferExchangerChanged(IDeferExchanger deferExchanger);
    }
}

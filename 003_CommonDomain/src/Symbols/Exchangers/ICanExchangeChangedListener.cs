/*
 * Callback with no arguments for a change in an exchanger's ability to exchange.
 */
namespace Common.Domain.Symbols.Exchangers
{
    public interface ICanExchangeChangedListener
    {
        void OnCanExchangeChanged();
    }
}

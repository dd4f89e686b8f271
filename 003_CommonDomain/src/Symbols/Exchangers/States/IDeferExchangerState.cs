/*
 * One state of a deferred exchanger. It answers whether and how it can exchange, and it can be
 * activated or deactivated. Each transition method returns the state the exchanger should hold
 * next.
 */
namespace Common.Domain.Symbols.Exchangers.States
{
    public interface IDeferExchangerState
    {
        bool CanExchange { get; }
        decimal? ExchangeRate { get; }
        bool IsFaulted { get; }

        decimal Exchange(decimal value);

        void Activate();
        void Deactivate();

        IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger);
        IDeferExchangerState HandleDispose();
        IDeferExchangerState Disconnect();

        IDeferExchangerState Fail();

        IDeferExchangerState RequestExchanger();
    }
}

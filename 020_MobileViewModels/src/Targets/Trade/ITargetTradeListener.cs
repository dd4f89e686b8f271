/*
 * A single callback, OnTrade, for code that reacts to a target trade.
 */
namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetTradeListener
    {
        void OnTrade();
    }
}

/*
 * Factory that returns a new ICopyTradeStatisticViewModel from a parameterless Create.
 */
namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    public interface ICopyTradeStatisticViewModelFactory
    {
        ICopyTradeStatisticViewModel Create();
    }
}

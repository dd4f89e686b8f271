/*
 * Declares a factory that combines a nullable protection price source with a trigger-method
 * provider to produce an estimated-distance value source.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    using Common.Domain.ValueSources;

    public interface IEstimatedDistanceValueSourceFactory
    {
        IEstimatedDistanceValueSource Create(IValueSource<decimal?> protectionPriceValueSource, ISelectedTriggerMethodProvider selectedTriggerMethodProvider);
    }
}

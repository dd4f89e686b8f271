/*
 * Supplies a UISizeKind value through the per-dependency value source contract; no members added.
 */
using Common.Domain.Sizes;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface IUISizeKindValueSource : IValueSourcePerDependency<UISizeKind>
    {
    }
}

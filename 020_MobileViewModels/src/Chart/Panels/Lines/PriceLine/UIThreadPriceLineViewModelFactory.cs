/*
 * Factory registered as a single instance that wraps a price value source and panel context in a
 * new UIThreadPriceLineViewModel. Because that constructor asserts the UI thread, Create must be
 * called on it.
 */
using Common.Domain.ValueSources;
using JetBrains.Annotations;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines.PriceLine
{
    [Export(InstanceKind.Single, "Chart", typeof(IUIThreadPriceLineViewModelFactory))]
    public class UIThreadPriceLineViewModelFactory : IUIThreadPriceLineViewModelFactory
    {
        public IUIThreadPriceLineViewModel Create([NotNull] IValueSource<double?> priceValueSource, [NotNull] IPanelContext panelContext)
        {
            return new UIThreadPriceLineViewModel(priceValueSource, panelContext);
        }
    }
}

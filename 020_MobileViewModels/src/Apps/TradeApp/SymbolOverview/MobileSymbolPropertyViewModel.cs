/*
 * Wraps a header source and a value source of strings as view-model value sources for one symbol
 * property row. It owns both wrappers and disposes them together.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.NotifyPropertyChanged;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public class MobileSymbolPropertyViewModel : NotificationObject, ISymbolPropertyViewModel
    {
        public MobileSymbolPropertyViewModel(IValueSourcePerDependency<string> headerSource, IValueSourcePerDependency<string> valueSource)
        {
            // Each wrapper is created through ToThreadSafeViewModel and is owned by this object,
            // so Dispose must release both of them.
            Header = headerSource.ToThreadSafeViewModel();
            ValueSource = valueSource.ToThreadSafeViewModel();
        }

        public IValueSourceViewModel<string> Header { get; }

        public IValueSourceViewModel<string> ValueSource { get; }

        public void Dispose()
        {
            Header.Dispose();
            ValueSource.Dispose();
        }
    }
}

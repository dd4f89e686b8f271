/*
 * A single shared factory that builds each symbol property row as a MobileSymbolPropertyViewModel
 * from a header source and a value source.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.SymbolInfo;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.Single, typeof(ISymbolPropertyViewModelFactory))]
    public class MobileSymbolPropertyViewModelFactory : ISymbolPropertyViewModelFactory
    {
        public ISymbolPropertyViewModel Create(IValueSourcePerDependency<string> headerSource, IValueSourcePerDependency<string> valueSource) => new MobileSymbolPropertyViewModel(headerSource, valueSource);
    }
}

/*
 * The Autochartist symbol page. All loading, option building and back button handling happen in
 * SymbolAliasesViewModelBase, and this class only supplies the page's identity and which alias
 * property and item type to use.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Navigation;
using Common.Domain.Repositories;
using Common.Infrastructure.Server.Repositories.SymbolAliases;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Blotter.Filter.SymbolAliases
{
    /// <summary>
    /// PerDependency export gives each navigation its own instance. Each instance has its own
    /// mutable filter copy and its own updating service.
    /// </summary>
    [Export( InstanceKind.PerDependency, typeof( AutochartistSymbolAliasesViewModel ) )]
    public class AutochartistSymbolAliasesViewModel : SymbolAliasesViewModelBase
    {
        /// <summary>
        /// Forwards all dependencies to the base constructor unchanged and adds no logic of its
        /// own.
        /// </summary>
        [UsedImplicitly]
        public AutochartistSymbolAliasesViewModel( IMainThreadDispatcher mainThreadDispatcher,
                                                   IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                                   ILazySymbolAliasesRepository lazySymbolAliasesRepository,
                                                   ILazyLightSymbolRepository lazyLightSymbolRepository,
                                                   IBlotterFilterRepository blotterFilterRepository,
                                                   IMutableFilterFactory mutableFilterFactory,
                                                   IBlotterFilterUpdatingServiceFactory blotterFilterUpdatingServiceFactory,
                                                   IFilterOptionFactory filterOptionFactory,
                                                   IFilterGroupViewModelFactory filterGroupViewModelFactory,
                                                   INavigationService navigationService,
                                                   IBlotterItemRepository blotterItemRepository )
            : base( mainThreadDispatcher, privateCancellationTokenFactory, lazySymbolAliasesRepository, lazyLightSymbolRepository, blotterFilterRepository,
                    mutableFilterFactory, blotterFilterUpdatingServiceFactory, filterOptionFactory, filterGroupViewModelFactory, navigationService,
                    blotterItemRepository )
        {
        }

        public override string AnalyticScreenId { get; } = "AutochartistSymbolAliases";

        /// <summary>
        /// MobileStrings.Symbols is read once, when the instance is created, because this is an
        /// initialized auto-property.
        /// </summary>
        public override string Title { get; } = $"Autochartist: {MobileStrings.Symbols}";

        /// <summary>
        /// The base class uses this to skip aliases whose Autochartist string fails HasChars and to
        /// remove duplicate alias strings. It matches the property that
        /// MutableFilter.GetAliasContainer uses for Autochartist.
        /// </summary>
        protected override System.Func<Common.Domain.Symbols.SymbolAlias, string> AliasGetter { get; } = alias => alias.AutochartistAlias;

        /// <summary>
        /// Passed to the option factory for each symbol option. It has to be Autochartist so that
        /// MutableFilter reads and writes the Autochartist alias list and not the Trading Central
        /// one.
        /// </summary>
        protected override BlotterItemType ItemType { get; } = BlotterItemType.Autochartist;
    }
}

/*
 * Base for the full-screen pages that let the user choose which symbol aliases a blotter item type
 * shows. InitializeAsync starts the lazy repository loads, waits for the filter repository and
 * both symbol repositories, copies the current filter into a mutable one, creates an updating
 * service for it, and builds the "all symbols" checkbox group. The first back press flushes
 * pending changes, waits until they are applied, refreshes blotter items and then closes. A back
 * press before initialization, or a second press, closes at once. Subclasses choose the item type
 * and the alias property.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Repositories.SymbolAliases;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Blotter.Filter.SymbolAliases
{
    [UsedImplicitly( ImplicitUseTargetFlags.WithMembers )]
    public abstract class SymbolAliasesViewModelBase : PageViewModel< SymbolAliasesViewModelParameters >, ICustomBackPressedHandlerViewModel, IFullScreenViewModel
    {
        private readonly IBlotterFilterRepository _blotterFilterRepository;
        private readonly IBlotterFilterUpdatingServiceFactory _blotterFilterUpdatingServiceFactory;
        /// <summary>
        /// Cancelled in Dispose, which ends any wait in HandleBackPressed that is still running.
        /// </summary>
        private readonly PrivateCancellationToken _disposeToken = new PrivateCancellationToken();
        private readonly IFilterGroupViewModelFactory _filterGroupViewModelFactory;
        private readonly IFilterOptionFactory _filterOptionFactory;
        private readonly ICalculatedField< bool > _isLoading;
        private readonly ILazyLightSymbolRepository _lazyLightSymbolRepository;
        private readonly ILazySymbolAliasesRepository _lazySymbolAliasesRepository;
        private readonly IMutableFilterFactory _mutableFilterFactory;
        private readonly INavigationService _navigationService;
        private readonly IBlotterItemRepository _blotterItemRepository;
        /// <summary>
        /// Set by the first back press that starts a flush, so a later press closes without
        /// waiting.
        /// </summary>
        private bool _backButtonPressed;
        /// <summary>
        /// Null until InitializeAsync has finished, which HandleBackPressed treats as nothing to
        /// save.
        /// </summary>
        private IBlotterFilterUpdatingService _filterUpdatingService;
        /// <summary>
        /// Guards against closing the page twice, for example when a second back press closes it
        /// during the wait and then the wait finishes.
        /// </summary>
        private bool _isScreenClosed;

        protected SymbolAliasesViewModelBase( IMainThreadDispatcher mainThreadDispatcher,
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
            : base( mainThreadDispatcher, privateCancellationTokenFactory )
        {
            _lazySymbolAliasesRepository = lazySymbolAliasesRepository;
            _lazyLightSymbolRepository = lazyLightSymbolRepository;
            _blotterFilterRepository = blotterFilterRepository;
            _mutableFilterFactory = mutableFilterFactory;
            _blotterFilterUpdatingServiceFactory = blotterFilterUpdatingServiceFactory;
            _filterOptionFactory = filterOptionFactory;
            _filterGroupViewModelFactory = filterGroupViewModelFactory;
            _navigationService = navigationService;
            _blotterItemRepository = blotterItemRepository;

            _isLoading = this.CreateCalculatedField( nameof( IsLoading ), CalculateIsLoading );
            // The loading state also depends on the repository becoming ready, so it refreshes on
            // that event. Dispose removes this handler.
            _blotterFilterRepository.IsReadyChanged += _isLoading.Refresh;
        }

        public bool IsLoading => _isLoading.Value;

        public ICheckBoxTreeGroupViewModel AllSymbolsGroupViewModel { get; private set; }

        /// <summary>
        /// Marked async void because it is an event-style handler. Any code after the await runs
        /// only after the filter service reports that all changes are applied.
        /// </summary>
        public async void HandleBackPressed()
        {
            if (_filterUpdatingService == null || _backButtonPressed)
            {
                CloseScreenOnce();
                return;
            }

            _backButtonPressed = true;
            _filterUpdatingService.UpdateImmediately();

            // Waits until AllChangesApplied becomes true, or until the dispose token is cancelled.
            await _filterUpdatingService.AllChangesApplied.WaitForValueAsync( true, _disposeToken.PublicToken ).HandleCancellation();
            _blotterItemRepository.Refresh();
            CloseScreenOnce();
        }

        private void CloseScreenOnce()
        {
            if (_isScreenClosed)
                return;

            _isScreenClosed = true;
            _navigationService.Close( this );
        }

        private bool CalculateIsLoading()
        {
            // True while the filter repository is not ready or before the symbol group has been
            // built.
            return _blotterFilterRepository.IsNotReady() || AllSymbolsGroupViewModel == null;
        }

        protected override async Task InitializeAsync( SymbolAliasesViewModelParameters parameters, IPublicCancellationToken cancellationToken )
        {
            // Both loads start before any await, so they can run while the base initialization and
            // the waits below proceed.
            _lazySymbolAliasesRepository.LoadSymbolAliasesIfNeeded();
            _lazyLightSymbolRepository.LoadItemsIfNeeded();

            await base.InitializeAsync( parameters, cancellationToken );
            // Waits for all four tasks, and all four are bound to the page's cancellation token.
            await Task.WhenAll( _blotterFilterRepository.ReadyAsync( cancellationToken ),
                                _blotterFilterRepository.LoadingAsync( cancellationToken ),
                                _lazySymbolAliasesRepository.ReadyAsync( cancellationToken ),
                                _lazyLightSymbolRepository.ReadyAsync( cancellationToken ) );

            // Takes a copy of the repository filter as it is now. Later edits go to this copy and
            // reach the repository only through the updating service.
            var mutableFilter = _mutableFilterFactory.ToMutable( _blotterFilterRepository.Filter );
            _filterUpdatingService = _blotterFilterUpdatingServiceFactory.Create( Timeout.InfiniteTimeSpan, mutableFilter );
            SetAllSymbolsGroupViewModel( mutableFilter );
            // Needed because no event tells the calculated field that AllSymbolsGroupViewModel has
            // been set.
            _isLoading.Refresh();
        }

        private void SetAllSymbolsGroupViewModel( IMutableFilter mutableFilter )
        {
            // Keeps aliases whose alias string passes HasChars and whose Name matches an enabled
            // symbol's name. It then groups by alias string and keeps the first of each group, so
            // each string gives exactly one option. Example: two aliases with different names but
            // the same alias string produce a single option, built from the first one.
            var options = _lazySymbolAliasesRepository.Items.Where( alias => AliasGetter( alias ).HasChars() )
                                                      .Where( alias => _lazyLightSymbolRepository.EnabledSymbols.Any( symbol => symbol.Name == alias.Name ) )
                                                      .GroupBy( AliasGetter )
                                                      .Select( grouping => grouping.First() )
                                                      .Select( alias => _filterOptionFactory.CreateSymbolAliasOption( mutableFilter, alias, ItemType ) )
                                                      .ToArray();
            AllSymbolsGroupViewModel = _filterGroupViewModelFactory.Create( MobileStrings.AllSymbols, options );
            RaisePropertyChanged( nameof( AllSymbolsGroupViewModel ) );
        }

        /// <summary>
        /// Unsubscribes first. Then it disposes what InitializeAsync created, which may still be
        /// null, and cancels the dispose token so a pending back press wait ends.
        /// </summary>
        public override void Dispose()
        {
            _blotterFilterRepository.IsReadyChanged -= _isLoading.Refresh;
            _filterUpdatingService?.Dispose();
            AllSymbolsGroupViewModel?.Dispose();
            _disposeToken.Cancel();
            base.Dispose();
        }

        protected abstract Func< Common.Domain.Symbols.SymbolAlias, string > AliasGetter { get; }

        protected abstract BlotterItemType ItemType { get; }
    }

    public class SymbolAliasesViewModelParameters
    {
    }
}

/*
 * Hosts the target action sheet on the chart. InitAsync resolves a symbol context by name, then
 * builds the sheet content bound to the shared selected-target service, with this object as the
 * trade listener. The content's trade part is active only while the chart's selected sheet is the
 * target sheet; the constructor subscribes to the main-thread change event to track this. A trade
 * hides the sheet, and a missing symbol closes the screen. Dispose removes the subscriptions,
 * cancels a pending InitAsync and disposes the content.
 */
using System;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartTargetSheetViewModel))]
    public sealed class ChartTargetSheetViewModel : ViewModel, IChartTargetSheetViewModel, ITargetTradeListener
    {
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ICloseScreenService _closeScreenService;
        private readonly ISelectedTargetService _selectedTargetService;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ITargetActionSheetContentViewModelFactory _targetActionSheetContentViewModelFactory;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// Assigned only in InitAsync after the symbol context is resolved. It stays null if
        /// initialization never ran or returned early on cancellation, which is why Dispose checks
        /// it.
        /// </summary>
        private IRepositoryContextWatcher<ISymbol> _symbolContextWatcher;

        public ChartTargetSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
                                         ICloseScreenService closeScreenService,
                                         IMobileRelayCommandFactory mobileRelayCommandFactory,
                                         ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
                                         ISymbolContextWatcherFactory symbolContextWatcherFactory,
                                         ISelectedTargetService selectedTargetService,
                                         ITargetActionSheetContentViewModelFactory targetActionSheetContentViewModelFactory,
                                         IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _closeScreenService = closeScreenService;
            _threadSafeChartContext = threadSafeChartContext;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _selectedTargetService = selectedTargetService;
            _targetActionSheetContentViewModelFactory = targetActionSheetContentViewModelFactory;

            // One token per instance. Dispose cancels it, which aborts a pending symbol lookup and
            // tells InitAsync to stop before it creates anything that would need disposing.
            _cancellationToken = privateCancellationTokenFactory.Create();

            // Subscribed before InitAsync runs, so a change can arrive while the content is still
            // null; the handler uses null-conditional calls for that case.
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetChanged;
        }

        public ITargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; private set; }

        public async Task InitAsync(string symbolName)
        {
            var symbolContext = await _symbolContextFactoryWithoutLifetimeScope
                                      .CreateForSomeSymbolAsync(symbolName, _cancellationToken.PublicToken)
                                      .HandleCancellation();

            // Dispose may have run during the await. Returning here avoids creating a watcher
            // subscription and content that nothing would later dispose.
            if (_cancellationToken.IsCanceled)
                return;

            _symbolContextWatcher = _symbolContextWatcherFactory.Create(symbolContext);
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;
            // Passes the selected-target service as the content's target context, so the sheet
            // shows whichever target is currently selected. It also passes this instance as the
            // listener, so OnTrade is reachable from the trade view model.
            TargetActionSheetContentViewModel = _targetActionSheetContentViewModelFactory.Create(symbolContext, _selectedTargetService, this);
            // The property is assigned after construction through a private setter, so bindings
            // need an explicit notification to pick it up.
            RaisePropertyChanged(nameof(TargetActionSheetContentViewModel));
            // The target sheet may already be selected before the content existed, and the change
            // handler only reacts to later changes, so the current value is checked once here.
            if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.TargetActionSheet)
                TargetActionSheetContentViewModel.Activate();
        }

        public void OnTrade()
        {
            // Hides the sheet after a trade. Deactivate is also called directly, so the trade view
            // model stops whenever the sheet-change handler happens to run.
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
            TargetActionSheetContentViewModel?.Deactivate();
        }

        private void OnSelectedSheetChanged()
        {
            if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.TargetActionSheet)
                TargetActionSheetContentViewModel?.Activate();
            else
                TargetActionSheetContentViewModel?.Deactivate();
        }

        private void OnSymbolNotFound()
        {
            _closeScreenService.Close();
        }

        /// <summary>
        /// Clearing the selected target raises Changed on the shared selected-target service, so
        /// any remaining listeners see no target after this sheet closes.
        /// </summary>
        public void Dispose()
        {
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetChanged;
            _selectedTargetService.Target = null;
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
                _symbolContextWatcher.Dispose();
            }
            // Cancelling here means an InitAsync still awaiting the lookup sees IsCanceled when it
            // resumes and returns without building a watcher or content.
            _cancellationToken.Cancel();
            TargetActionSheetContentViewModel?.Dispose();
        }
    }
}

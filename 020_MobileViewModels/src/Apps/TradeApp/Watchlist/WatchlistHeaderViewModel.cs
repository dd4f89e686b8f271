/*
 * Backs the watchlist header. It exposes all watchlists as view models, the selected watchlist,
 * and commands to create a watchlist, add symbols and edit symbols. The selection is kept in step
 * with the current-watchlist repository in both directions. Current-watchlist changes, readiness
 * and collection resets reselect the view model whose model key matches the current watchlist.
 * Setting a non-null SelectedWatchlist writes its model back as current. Dispose removes the event
 * handlers and disposes the commands, the selection field and the UI-thread collection.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Promises;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Single, typeof(IWatchlistHeaderViewModel))]
	public class WatchlistHeaderViewModel : ViewModel, IWatchlistHeaderViewModel
	{
		private readonly IAnalyticService _analyticService;

		private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
		private readonly IDialogService _dialogService;

		/// <summary>
		/// The selection is created with OnUpdate as its update callback; that is how a chosen view
		/// model reaches the repository.
		/// </summary>
		private readonly IMobileThreadSafeField<IWatchlistViewModel> _selected;

		private readonly IWatchlistManagerService _watchlistManagerService;
		private readonly ResettableViewModelCollection<IWatchlistModel, IWatchlistViewModel> _watchlists;
		private readonly ICalculatedField<bool> _watchlistsAreReady;
		private readonly Collections.UIThreadCollection<IWatchlistViewModel> _watchlistsUIThreadCollection;

		public WatchlistHeaderViewModel(IAllWatchlistRepository allWatchlistRepository,
		                                ICurrentWatchlistRepository currentWatchlistRepository,
		                                IWatchlistManagerService watchlistManagerService,
		                                IDialogService dialogService,
		                                IEditSymbolsCommand editSymbolsCommand,
										IAddSymbolsCommand addSymbolsCommand,
		                                IFactory<IWatchlistModel, IWatchlistViewModel> viewModelFactory,
		                                IAnalyticService analyticService)
		{
			_watchlistManagerService = watchlistManagerService;
			_dialogService = dialogService;
			_currentWatchlistRepository = currentWatchlistRepository;

			// The ready flag reads the repository's IsReady and is refreshed only when
			// IsReadyChanged fires.
			_watchlistsAreReady = CalculatedFields.CreateCalculatedField(this, nameof(WatchlistsAreReady), () => _currentWatchlistRepository.IsReady);

			// Both a change of the current watchlist and repository readiness re-run the key
			// match.
			_currentWatchlistRepository.CurrentChanged += UpdateCurrentWatchlistIfPossible;
			_currentWatchlistRepository.Ready += UpdateCurrentWatchlistIfPossible;

			_currentWatchlistRepository.IsReadyChanged += UpdateWatchlistsReadyChanged;

			EditSymbolsCommand = editSymbolsCommand;
			AddSymbolsCommand = addSymbolsCommand;
			// Until the dispatcher has computed WatchlistsAreReady on the main thread, the command
			// answers CanExecute true.
			_analyticService = analyticService;
			// The command answers CanExecute true until the dispatcher has first computed
			// WatchlistsAreReady on the main thread.
			CreateWatchlistCommand = new MobileRelayCommand(CreateWatchlist, () => WatchlistsAreReady, defaultCanExecuteValueBeforeCalculationInMainThread: true);

			// Each repository model becomes a view model through the factory; the whole set is
			// rebuilt when the repository resets.
			_watchlists = new ResettableViewModelCollection<IWatchlistModel, IWatchlistViewModel>(allWatchlistRepository.Items, viewModelFactory.Create);

			_watchlists.CollectionChanged += OnWatchlistsCollectionChanged;

			// The UI-thread wrapper is what Watchlists exposes to bindings.
			_watchlistsUIThreadCollection = _watchlists.AsUIThreadCollection();

			// The selection must exist before UpdateCurrentWatchlistIfPossible runs, because that
			// method assigns SelectedWatchlist.
			_selected = MobileThreadSafeFields.CreateMutable<IWatchlistViewModel>(this, null, OnUpdate);

			// This sets the initial selection from whatever is current at construction time.
			UpdateCurrentWatchlistIfPossible();
		}

		public bool WatchlistsAreReady => _watchlistsAreReady.Value;

		public IMobileCommand CreateWatchlistCommand { get; }

		public IEnumerable<IWatchlistViewModel> Watchlists => _watchlistsUIThreadCollection;

		public IWatchlistViewModel SelectedWatchlist
		{
			get
			{
				return _selected.Get();
			}
			set
			{
				_selected.Set(value);
			}
		}

		public IAddSymbolsCommand AddSymbolsCommand { get; }

		public IEditSymbolsCommand EditSymbolsCommand { get; }

		private void OnWatchlistsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UpdateCurrentWatchlistIfPossible();
		}

		private void UpdateWatchlistsReadyChanged()
		{
			_watchlistsAreReady.Refresh();

			// CanExecute depends on WatchlistsAreReady, so the command is notified after the field
			// has been recalculated.
			CreateWatchlistCommand.RaiseCanExecuteChanged();
		}

		private void UpdateCurrentWatchlistIfPossible()
		{
			// Matching is by model key. When nothing matches, including the case where no view
			// model has the current key, the selection becomes null.
			var watchlistViewModel = _watchlists.FirstOrDefault(vm => vm.Model.Key == _currentWatchlistRepository.Current?.Key);

			SelectedWatchlist = watchlistViewModel;
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WatchlistHeaderViewModel));

		private void OnUpdate(IWatchlistViewModel latestValue)
		{
			var model = latestValue?.Model;

			// A null selection is never written back, so clearing the selection leaves the
			// repository's current watchlist unchanged.
			if (model != null)
			{
				_logger.Info($"OnUpdate. Setting Current watchlist to {model}");
				_currentWatchlistRepository.Current = model;
			}
		}

		private async void CreateWatchlist()
		{
			_analyticService.Track(new CreateWatchlistOpenedAnalyticEvent());

			DialogResult<string> dialogResult = await _dialogService.ShowTextInputDialogAsync(new InputDialogOptions(MobileStrings.CreateWatchlist));

			// If the name dialog does not succeed, for example because it was cancelled, nothing
			// is created and nothing is tracked beyond the opening event.
			if (!dialogResult.IsSuccess)
			{
				return;
			}

			// The watchlist is created with no symbols. Failure shows up as Succeed being false
			// instead of as a thrown exception.
			ValuePromiseResult<IDynamicWatchlistModel> request = await _watchlistManagerService.CreateWatchlist(dialogResult.Value, new string[] { })
			                                                                                   .AsTaskWithoutException();

			if (request.Succeed)
			{
				// The "watchlistsDropdown" label records where the creation started.
				_analyticService.Track(new WatchlistCreatedAnalyticEvent("watchlistsDropdown"));
				_logger.Info($"CreateWatchList. Setting Current watchlist to {request.Value}");
				// The new watchlist becomes current before the add-symbols command is executed.
				_currentWatchlistRepository.Current = request.Value;
				AddSymbolsCommand.Execute();
			}
		}

		public void Dispose()
		{
			_selected.Dispose();

			AddSymbolsCommand.Dispose();
			EditSymbolsCommand.Dispose();
			CreateWatchlistCommand.Dispose();

			_watchlists.CollectionChanged -= OnWatchlistsCollectionChanged;

			_currentWatchlistRepository.CurrentChanged -= UpdateCurrentWatchlistIfPossible;
			_currentWatchlistRepository.Ready -= UpdateCurrentWatchlistIfPossible;
			_currentWatchlistRepository.IsReadyChanged -= UpdateWatchlistsReadyChanged;

			_watchlistsUIThreadCollection.Dispose();
		}
	}
}

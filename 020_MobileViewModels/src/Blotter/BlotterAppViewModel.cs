/*
 * Drives the blotter screen. It wraps the item repository's items in item view models bound on the
 * UI thread, and works out item visibility, the no-events text and whether retry is available from
 * the error source and the repository state. Repository and error events refresh these calculated
 * fields, and an error that appears while the repository is ready starts a fresh item load. The
 * view reports its last visible row through LastShownItemIndex, which marks rows as shown and asks
 * for more history near the end of the list. The loading-more view model shares that same field.
 * Dispose removes each handler the constructor attached and disposes the owned children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.ActionBar;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.Filter;
using Mobile.ViewModels.Blotter.Items;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Blotter
{
	[Export(InstanceKind.PerDependency, "Blotter", typeof(BlotterAppViewModel))]
	public class BlotterAppViewModel : PageViewModel<BlotterAppViewModelParameters>, IRootViewModel,
		IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IMvxViewModel,
		ICustomBackPressedHandlerViewModel, IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider,
		INotifyPropertyChanged, ITitleProvider, IAccountSelectorProvider, IScreenWithToolbar
	{
		private readonly ICalculatedField<Boolean> _areItemsVisibleField;
		private readonly IBlotterFilterRepository _blotterFilterRepository;
		private readonly IBlotterItemRepository _blotterItemRepository;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICalculatedField<Boolean> _isNoEventsFoundTextVisibleField;
		private readonly IViewModelCollection<IBlotterItemViewModel> _itemViewModels;
		/// <summary>
		/// Shared with LoadingMoreViewModel, which receives it at construction. It starts at -1,
		/// meaning no row has been reported yet, and its change callback is
		/// OnLastShownItemIndexChanged.
		/// </summary>
		private readonly IMobileThreadSafeField<Int32> _lastShownItemIndexMutable;
		private readonly IMultiAppNavigationService _multiAppNavigationService;
		private Boolean _isRefreshing;

		public BlotterAppViewModel(
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IBlotterFilterRepository blotterFilterRepository,
			IBlotterItemRepository blotterItemRepository,
			IBlotterItemViewModelFactory viewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IBuildConfiguration buildConfiguration,
			IFactory<IBlotterErrorViewModel> blotterErrorViewModelFactory,
			IMultiAppNavigationService multiAppNavigationService,
			IFactory<IBlotterFilterToolbarItemViewModel> filterToolbarItemViewModelFactory,
			IFactory<IThreadSafeField<Int32>, IBlotterLoadingMoreViewModel> blotterLoadingMoreViewModelFactory,
			IAnalyticService analyticService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			this._blotterFilterRepository = blotterFilterRepository;
			this._blotterItemRepository = blotterItemRepository;
			this._buildConfiguration = buildConfiguration;
			this._multiAppNavigationService = multiAppNavigationService;

			// The repository's items become view models through viewModelFactory.Create. Items
			// exposes this same collection for UI-thread binding, while RaiseItemsOnShown walks
			// _itemViewModels directly.
			this._itemViewModels = viewModelCollectionFactory.Create<IBlotterItem, IBlotterItemViewModel>(
				this._blotterItemRepository.Items, viewModelFactory.Create);
			this.Items = this._itemViewModels.AsUIThreadCollection();
			this.LoadingStatusViewModel = loadingStatusViewModelFactory.Create(this._blotterItemRepository);
			this.HasNewEventsViewModel = this._blotterItemRepository.HasUpdates.ToThreadSafeViewModel();
			this.ErrorViewModel = blotterErrorViewModelFactory.Create();
			this.ToolbarItems = filterToolbarItemViewModelFactory.Create().AsArray();

			// Asks the repository for pending updates, then sets IsRefreshing back to false, which
			// raises a change notification.
			this.ShowNewEventsCommand = new MobileRelayCommand(() =>
			{
				this._blotterItemRepository.RequestUpdates();
				this.IsRefreshing = false;
			}, null, true);
			// Retry can run only while an error code is present. OnBlotterErrorInvalidated raises
			// CanExecuteChanged so bound controls stay current.
			this.RetryCommand = new MobileRelayCommand(this.Retry, this.AnyError, true);

			this._lastShownItemIndexMutable =
				MobileThreadSafeFields.CreateMutable<Int32>(this, -1, this.OnLastShownItemIndexChanged);
			// Items show only when there is no error and no load is in progress. The field is
			// recomputed on IsLoading changes and on error invalidation.
			this._areItemsVisibleField = this.CreateCalculatedField(nameof(AreItemsVisible),
				() => this.NoError && !this._blotterItemRepository.IsLoading);
			// The no-events text needs no error, a ready repository and zero items, so it is
			// refreshed on ready, item and error changes.
			this._isNoEventsFoundTextVisibleField = this.CreateCalculatedField(nameof(IsNoEventsFoundTextVisible),
				() => this.NoError && this._blotterItemRepository.IsReady && this._blotterItemRepository.Items.IsEmpty());

			// Each of these four subscriptions is removed again in Dispose.
			this._blotterItemRepository.IsReadyChanged += this.OnBlotterItemRepositoryIsReadyChanged;
			this._blotterItemRepository.IsLoadingChanged += this.OnBlotterItemRepositoryIsLoadingChanged;
			this._blotterItemRepository.Items.Changed += this.OnRepositoryItemsChanged;
			this.ErrorViewModel.ErrorCodeValueSource.Invalidated += this.OnBlotterErrorInvalidated;

			this.LoadingMoreViewModel = blotterLoadingMoreViewModelFactory.Create(this._lastShownItemIndexMutable);

			analyticService.Track(new BlotterOpenedAnalyticEvent());
		}

		public Boolean IsRefreshing
		{
			get => this._isRefreshing;
			private set
			{
				this._isRefreshing = value;
				this.RaisePropertyChanged(nameof(IsRefreshing));
			}
		}

		private Boolean NoError => !this.AnyError();

		public IBlotterLoadingMoreViewModel LoadingMoreViewModel { get; }

		public IBlotterErrorViewModel ErrorViewModel { get; }

		public IThreadSafeValueSourceViewModel<Boolean> HasNewEventsViewModel { get; }

		public IUIThreadCollection<IBlotterItemViewModel> Items { get; }

		public ILoadingStatusViewModel LoadingStatusViewModel { get; }

		public IMobileCommand ShowNewEventsCommand { get; }

		/// <summary>
		/// The view writes this value. Set notifies under this property name, and the field's
		/// change callback then loads more items and marks rows as shown.
		/// </summary>
		public Int32 LastShownItemIndex
		{
			get => this._lastShownItemIndexMutable.Get();
			[UsedImplicitly]
			set => this._lastShownItemIndexMutable.Set(value, nameof(LastShownItemIndex));
		}

		public MobileRelayCommand RetryCommand { get; }

		public Boolean AreItemsVisible => this._areItemsVisibleField.Value;

		public Boolean IsNoEventsFoundTextVisible => this._isNoEventsFoundTextVisibleField.Value;

		public override String Title => String.Empty;

		/// <summary>
		/// Back from the blotter always navigates to the Trade app instead of popping a back stack.
		/// </summary>
		public void HandleBackPressed()
		{
			this._multiAppNavigationService.NavigateTo(AppKind.Trade, null, PublicCancellationToken.None);
		}

		public override String AnalyticScreenId => "BlotterApp";

		public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

		/// <summary>
		/// When the item repository is not ready, the filter repository is refreshed first. The
		/// items are refreshed in every case.
		/// </summary>
		private void Retry()
		{
			if (this._blotterItemRepository.IsNotReady())
			{
				this._blotterFilterRepository.Refresh();
			}

			this._blotterItemRepository.Refresh();
		}

		private Boolean AnyError()
		{
			return this.ErrorViewModel.ErrorCodeValueSource.Value.HasValue;
		}

		/// <summary>
		/// Updates everything that depends on the error code. If an error is now present while the
		/// repository reports ready, the items are reloaded.
		/// </summary>
		private void OnBlotterErrorInvalidated()
		{
			this.RetryCommand.RaiseCanExecuteChanged();
			this._areItemsVisibleField.Refresh();
			this._isNoEventsFoundTextVisibleField.Refresh();

			if (this.AnyError() && this._blotterItemRepository.IsReady)
			{
				this._blotterItemRepository.Refresh();
			}
		}

		private void OnRepositoryItemsChanged()
		{
			this._isNoEventsFoundTextVisibleField.Refresh();
		}

		private void OnBlotterItemRepositoryIsReadyChanged()
		{
			this._isNoEventsFoundTextVisibleField.Refresh();
		}

		private void OnBlotterItemRepositoryIsLoadingChanged()
		{
			this._areItemsVisibleField.Refresh();
		}

		private void OnLastShownItemIndexChanged(Int32 lastShownItemIndex)
		{
			this.StartLoadingMoreItemsIfNeeded(lastShownItemIndex);
			this.RaiseItemsOnShown(lastShownItemIndex);
		}

		/// <summary>
		/// Marks rows 0 through lastShownItemIndex as shown: index 3 takes four view models, and -1
		/// takes none. Each item tracks its shown event only once, so calling this again for the
		/// same rows adds no duplicates.
		/// </summary>
		private void RaiseItemsOnShown(Int32 lastShownItemIndex)
		{
			this._itemViewModels.Take(lastShownItemIndex + 1).ForEach(viewModel => viewModel.OnShown());
		}

		/// <summary>
		/// Requests more history once the reported row is within ItemsLeftCountToLoadMore of the
		/// end. With 50 items and a setting of 5, the threshold is 50 - 1 - 5 = 44, so row 44 or
		/// later triggers a request. With no items the threshold is negative, so any index, even
		/// -1, meets it.
		/// </summary>
		private void StartLoadingMoreItemsIfNeeded(Int32 lastShownItemIndex)
		{
			var itemsLeftCountToLoadMore = this._buildConfiguration.BlotterConfiguration.ItemsLeftCountToLoadMore;

			if (lastShownItemIndex >= this._blotterItemRepository.Items.Count - 1 - itemsLeftCountToLoadMore)
			{
				this._blotterItemRepository.RequestMoreHistory();
			}
		}

		/// <summary>
		/// Detaches the handlers first, then disposes the toolbar items, the shared index field,
		/// the child view models and the commands, and finally the base.
		/// </summary>
		public override void Dispose()
		{
			this._blotterItemRepository.IsReadyChanged -= this.OnBlotterItemRepositoryIsReadyChanged;
			this._blotterItemRepository.IsLoadingChanged -= this.OnBlotterItemRepositoryIsLoadingChanged;
			this._blotterItemRepository.Items.Changed -= this.OnRepositoryItemsChanged;
			this.ErrorViewModel.ErrorCodeValueSource.Invalidated -= this.OnBlotterErrorInvalidated;

			this.ToolbarItems.DisposeAll();
			this._lastShownItemIndexMutable.Dispose();
			this.HasNewEventsViewModel.Dispose();
			this.Items.Dispose();
			this.LoadingStatusViewModel.Dispose();
			this.ShowNewEventsCommand.Dispose();
			this.RetryCommand.Dispose();
			this.ErrorViewModel.Dispose();
			this.LoadingMoreViewModel.Dispose();

			base.Dispose();
		}
	}
}

/*
 * Drives the filter-events screen. InitializeAsync waits for the filter repository, copies its
 * filter into a mutable filter, creates the updating service for it and builds the check-box
 * groups that edit that same mutable filter. IsLoading stays true until the repository is ready
 * and Groups is set. The first back press waits until the updating service reports all changes
 * applied, then refreshes the blotter items and closes. Dispose detaches from the repository,
 * disposes the groups and the updating service, and cancels the back-press wait.
 */
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Filter;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Blotter.Filter
{
	[Export(InstanceKind.PerDependency, typeof(FilterEventsViewModel))]
	public class FilterEventsViewModel : PageViewModel<EmptyViewModelParameter>, ITitleProvider,
		INavigatableViewModel, IFullScreenViewModel, ICustomBackPressedHandlerViewModel, IAnalyticIdProvider
	{
		/// <summary>
		/// Throttling interval for sending filter edits: 100 ms, passed to every updating service
		/// this screen creates.
		/// </summary>
		public static readonly TimeSpan FilterUpdateInterval = TimeSpan.FromMilliseconds(100);

		private readonly IBlotterFilterUpdatingServiceFactory _blotterFilterUpdatingServiceFactory;
		private readonly IBlotterItemRepository _blotterItemRepository;
		/// <summary>
		/// Cancelled in Dispose so an unfinished back-press wait for applied changes is ended.
		/// </summary>
		private readonly PrivateCancellationToken _disposeToken;
		private readonly IBlotterFilterRepository _filterRepository;
		private readonly IFilterGroupViewModelCollectionFactory _groupViewModelCollectionFactory;
		private readonly ICalculatedField<bool> _isLoading;
		private readonly IMutableFilterFactory _mutableFilterFactory;
		private readonly INavigationService _navigationService;
		private bool _backButtonPressed;
		private IBlotterFilterUpdatingService _filterUpdatingService;
		private UIThreadCollection<ICheckBoxTreeGroupViewModel> _groups;
		private bool _isScreenClosed;
		private ICheckBoxTreeGroupViewModel[] _mainThreadGroups;

		public FilterEventsViewModel(
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IBlotterFilterRepository filterRepository,
			IMutableFilterFactory mutableFilterFactory,
			IFilterGroupViewModelCollectionFactory groupViewModelCollectionFactory,
			IBlotterFilterUpdatingServiceFactory blotterFilterUpdatingServiceFactory,
			IBlotterItemRepository blotterItemRepository,
			INavigationService navigationService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_filterRepository = filterRepository;
			_mutableFilterFactory = mutableFilterFactory;
			_groupViewModelCollectionFactory = groupViewModelCollectionFactory;
			_blotterFilterUpdatingServiceFactory = blotterFilterUpdatingServiceFactory;
			_blotterItemRepository = blotterItemRepository;
			_navigationService = navigationService;
			_isLoading = this.CreateCalculatedField(nameof(IsLoading), GetIsLoading);
			// IsLoading depends on repository readiness and on Groups, so it is refreshed from
			// both the IsReadyChanged event and the Groups setter.
			_filterRepository.IsReadyChanged += _isLoading.Refresh;
			_disposeToken = new PrivateCancellationToken();
		}

		public override string Title { get; }
			= MobileStrings.FilterEvents;

		public override string AnalyticScreenId { get; }
			= "FilterEvents";

		public UIThreadCollection<ICheckBoxTreeGroupViewModel> Groups
		{
			get => _groups;
			private set
			{
				this.SetProperty(ref _groups, value);
				_isLoading.Refresh();
			}
		}

		public bool IsLoading => _isLoading.Value;

		/// <summary>
		/// With no updating service (initialization not finished) or on a repeated press, the
		/// screen closes at once. Otherwise the flag is set before awaiting, so a second press
		/// during the wait takes the immediate path.
		/// </summary>
		public async void HandleBackPressed()
		{
			if (_filterUpdatingService == null || _backButtonPressed)
			{
				CloseScreenOnce();
				return;
			}

			_backButtonPressed = true;

			await _filterUpdatingService.AllChangesApplied.WaitForValueAsync(true, _disposeToken.PublicToken)
				.HandleCancellation();

			_blotterItemRepository.Refresh();
			CloseScreenOnce();
		}

		/// <summary>
		/// Both the awaited path and a repeated back press can reach this method, so the flag keeps
		/// Close from being called twice.
		/// </summary>
		private void CloseScreenOnce()
		{
			if (_isScreenClosed)
				return;

			_isScreenClosed = true;
			_navigationService.Close(this);
		}

		private bool GetIsLoading()
		{
			// Example: repository ready but groups not yet created gives true; both ready and set
			// gives false.
			return _filterRepository.IsNotReady() || Groups == null;
		}

		protected override async Task InitializeAsync(EmptyViewModelParameter parameters,
			IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			var publicCancellationToken = cancellationToken;

			await _filterRepository.ReadyAsync(publicCancellationToken);

			var filter = _filterRepository.Filter;
			var mutableFilter = _mutableFilterFactory.ToMutable(filter);

			// The updating service is created before the groups, so it is already subscribed to
			// the mutable filter when the groups start changing it.
			_filterUpdatingService = _blotterFilterUpdatingServiceFactory.Create(FilterUpdateInterval, mutableFilter);

			_mainThreadGroups = _groupViewModelCollectionFactory.CreateGroups(mutableFilter);
			Groups = _mainThreadGroups.AsUIThreadCollection();
		}

		/// <summary>
		/// Group view models are disposed before the updating service, then the token is cancelled
		/// so any pending back-press wait stops.
		/// </summary>
		public override void Dispose()
		{
			_filterRepository.IsReadyChanged -= _isLoading.Refresh;
			Groups?.Dispose();
			_mainThreadGroups?.DisposeAll();
			_filterUpdatingService?.Dispose();
			_disposeToken.Cancel();

			base.Dispose();
		}
	}
}

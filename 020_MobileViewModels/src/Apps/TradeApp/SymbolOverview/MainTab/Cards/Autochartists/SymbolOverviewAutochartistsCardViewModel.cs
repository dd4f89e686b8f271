/*
 * Shows the Autochartist patterns for one symbol, one at a time, limited to a selected time frame.
 * The constructor starts an async load when the build configuration allows it. The load collects
 * the distinct time frames and picks the persisted default for the symbol, or else the first one
 * in sort order. It then filters the patterns and hands a new item view model to an async
 * initialization switcher. The switcher's events set AutochartistViewModel and the loading flag
 * when a switch starts, and LastFullyLoadedAutochartistViewModel when it finishes. The filtered
 * array, the selected item and the selected index are shared state.
 * FilterAutochartistsByTimeFrame, GoToNext and GoToPrevious change them together, and each ends
 * with RefreshFlipCommands.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    using System.Linq;
    using System.Threading.Tasks;
    using Common.Domain.Application.Configuration;
    using Common.Domain.Application.Ready;
    using Common.Domain.Extensions;
    using Common.Domain.Promises;
    using Common.Domain.Symbols;
    using Common.Domain.TrendBars;
    using Common.ViewModels.Threading;
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Mobile.Domain.Async;
    using Mobile.Domain.Autochartist;
    using Mobile.ViewModels.Apps.TradeApp.Autochartists;
    using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Commands.Async;
    using Mobile.ViewModels.Commands.Async.Factories;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.Services.Dialogs;

    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewAutochartistsCardViewModel))]
    public class SymbolOverviewAutochartistsCardViewModel : ViewModel, ISymbolOverviewAutochartistsCardViewModel
    {
        private const int ZeroIndex = 0;
        /// <summary>
        /// Marks "nothing selected"; with an empty filtered set the counter then reads -1 + 1 over
        /// 0, i.e. "0/0".
        /// </summary>
        private const int UnknownIndex = -1;
        private readonly IAutochartistDetailsViewModelFactory _autochartistDetailsViewModelFactory;
        private readonly IAutochartistPersistenceService _autochartistPersistenceService;
        private readonly IAutochartistRepository _autochartistRepository;
        private readonly IFactory<IAutochartist, IAutochartistViewModel> _autochartistViewModelFactory;
        /// <summary>
        /// Owns item view models once they are passed to SwitchTo; it reports switch start, switch
        /// end and discarded instances.
        /// </summary>
        private readonly IAsyncInitializationSwitcher<IAutochartistViewModel> _autochartistViewModelSwitcher;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Cancelled in Dispose and checked after each await, so a disposed card stops changing its
        /// state.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ICalculatedField<string> _selectedAutochartistAndCountString;
        private readonly ISelectTimeFrameDialogService _selectTimeFrameDialogService;
        private readonly ISymbol _symbolModel;
        /// <summary>
        /// Both arrays start empty, not null, so Any and Length work before loading finishes or
        /// when loading is skipped.
        /// </summary>
        private IAutochartist[] _allAutochartists = new IAutochartist[0];
        private IAutochartist[] _autochartistsWithSelectedTimeFrame = new IAutochartist[0];
        private IAutochartistViewModel _autochartistViewModel;
        private bool _isLoadingAutoChartistImage;
        private IAutochartistViewModel _lastFullyLoadedAutochartistViewModel;
        private IAutochartist _selectedAutochartist;
        /// <summary>
        /// Index into _autochartistsWithSelectedTimeFrame, kept in step with _selectedAutochartist.
        /// </summary>
        private int _selectedAutochartistIndex = UnknownIndex;
        private TimeFrame? _timeFrame;
        /// <summary>
        /// Distinct, sorted time frames from the loaded patterns; these are the choices shown in
        /// the time frame dialog.
        /// </summary>
        private TimeFrame[] _timeFrames = new TimeFrame[0];

        public SymbolOverviewAutochartistsCardViewModel(ISymbol symbolModel,
                                                        IAutochartistRepository autochartistRepository,
                                                        IFactory<IAutochartist, IAutochartistViewModel> autochartistViewModelFactory,
                                                        IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                                        IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                        IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
                                                        ISelectTimeFrameDialogService selectTimeFrameDialogService,
                                                        IBuildConfiguration buildConfiguration,
                                                        IAutochartistDetailsViewModelFactory autochartistDetailsViewModelFactory,
                                                        INavigationService navigationService,
                                                        IAutochartistPersistenceService autochartistPersistenceService,
                                                        INavigationCommandFactory navigationCommandFactory,
                                                        IAsyncInitializationSwitcherFactory asyncInitializationSwitcherFactory)
        {
            _symbolModel = symbolModel;
            _autochartistRepository = autochartistRepository;
            _autochartistViewModelFactory = autochartistViewModelFactory;
            _selectTimeFrameDialogService = selectTimeFrameDialogService;
            _buildConfiguration = buildConfiguration;
            _autochartistDetailsViewModelFactory = autochartistDetailsViewModelFactory;
            _navigationService = navigationService;
            _autochartistPersistenceService = autochartistPersistenceService;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _autochartistViewModelSwitcher = asyncInitializationSwitcherFactory.Create<IAutochartistViewModel>(privateCancellationTokenFactory);
            // View models the switcher drops are disposed here, so replaced items release their
            // resources.
            _autochartistViewModelSwitcher.Discarded += vm => vm.Dispose();
            _autochartistViewModelSwitcher.SwitchStarted += AutochartistViewModelSwitchStarted;
            _autochartistViewModelSwitcher.Switched += AutochartistViewModelSwitched;
            // The initial value is false, since no patterns are loaded yet; it is refreshed after
            // loading.
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateIsVisible, CalculateIsVisible());
            _selectedAutochartistAndCountString = CalculatedFields.CreateCalculatedField(this,
                                                                                         nameof(SelectedAutochartistAndCountString),
                                                                                         () => $"{_selectedAutochartistIndex + 1}/{_autochartistsWithSelectedTimeFrame.Length}");
            NextAutochartistCommand = mobileRelayCommandFactory.Create(GoToNext, CanGoToNext, true);
            PreviousAutochartistCommand = mobileRelayCommandFactory.Create(GoToPrevious, CanGoToPrevious, true);
            SwitchTimeFrameCommand = asyncMobileRelayCommandFactory.Create(SwitchTimeFrame);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetailsView);
            // Async void, so the constructor returns before any data arrives; the card stays
            // hidden until the load completes.
            GetAutochartistsIfNeeded();
        }

        public bool IsVisible
        {
            get { return _isVisible.Value; }
        }

        public IAutochartistViewModel AutochartistViewModel
        {
            get { return _autochartistViewModel; }
            private set { SetProperty(ref _autochartistViewModel, value, nameof(AutochartistViewModel)); }
        }

        public IAutochartistViewModel LastFullyLoadedAutochartistViewModel
        {
            get { return _lastFullyLoadedAutochartistViewModel; }
            private set { SetProperty(ref _lastFullyLoadedAutochartistViewModel, value, nameof(LastFullyLoadedAutochartistViewModel)); }
        }

        public bool IsLoadingAutochartistImage
        {
            get { return _isLoadingAutoChartistImage; }
            private set { SetProperty(ref _isLoadingAutoChartistImage, value, nameof(IsLoadingAutochartistImage)); }
        }

        public TimeFrame? TimeFrame
        {
            get { return _timeFrame; }
            private set { SetProperty(ref _timeFrame, value, nameof(TimeFrame)); }
        }

        public string SelectedAutochartistAndCountString
        {
            get { return _selectedAutochartistAndCountString.Value; }
        }

        public IMobileCommand NextAutochartistCommand { get; }

        public IMobileCommand PreviousAutochartistCommand { get; }

        public IAsyncMobileRelayCommand SwitchTimeFrameCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        private void AutochartistViewModelSwitchStarted(IAutochartistViewModel viewModel)
        {
            // Shown at once so the view tracks the new item while its image is still loading.
            AutochartistViewModel = viewModel;
            IsLoadingAutochartistImage = true;
        }

        private void AutochartistViewModelSwitched(IAutochartistViewModel viewModel)
        {
            // Lets the view keep the last complete item on screen while a newer one is still
            // initializing.
            LastFullyLoadedAutochartistViewModel = viewModel;
            IsLoadingAutochartistImage = false;
        }

        private void ShowDetailsView()
        {
            // Passes the item currently selected by filtering or flipping, together with the
            // symbol name.
            IAutochartistDetailsViewModel viewModel = _autochartistDetailsViewModelFactory.Create(_selectedAutochartist,
                                                                                                  _symbolModel.Name,
                                                                                                  "autochartistWindow");
            _navigationService.Push(viewModel);
        }

        private bool CalculateIsVisible()
        {
            // The card is visible only when at least one pattern was loaded, whatever the time
            // frame.
            return _allAutochartists.Any();
        }

        private async Task SwitchTimeFrame()
        {
            // TimeFrame stays null until CalculateTimeFrame has run with data, so the command does
            // nothing before that.
            if (!TimeFrame.HasValue)
            {
                return;
            }

            var dialogResult = await _selectTimeFrameDialogService.Show(TimeFrame.Value, _timeFrames);

            // A dismissed dialog, or a card disposed while the dialog was open, leaves the
            // selection unchanged.
            if (!dialogResult.IsSuccess || _privateCancellationToken.IsCanceled)
            {
                return;
            }

            TimeFrame timeFrame = dialogResult.Value;
            TimeFrame = timeFrame;
            // Stored per symbol name, so CalculateTimeFrame starts a later card for the same
            // symbol on this time frame.
            _autochartistPersistenceService.SetDefaultTimeFrame(_symbolModel.Name, timeFrame);
            // Re-filtering resets the selection to the first pattern of the new time frame.
            FilterAutochartistsByTimeFrame();
        }

        private bool CanGoToNext()
        {
            // With 3 items, index 1 allows next (3 > 2) and index 2 does not (3 > 3 is false).
            return _autochartistsWithSelectedTimeFrame.Any() && _autochartistsWithSelectedTimeFrame.Length > _selectedAutochartistIndex + 1;
        }

        private void GoToNext()
        {
            if (!_autochartistsWithSelectedTimeFrame.Any())
            {
                return;
            }

            ++_selectedAutochartistIndex;
            _selectedAutochartist = _autochartistsWithSelectedTimeFrame[_selectedAutochartistIndex];
            // Each flip creates a new item view model; the one it replaces is disposed through the
            // Discarded handler.
            _autochartistViewModelSwitcher.SwitchTo(_autochartistViewModelFactory.Create(_selectedAutochartist));
            RefreshFlipCommands();
        }

        private bool CanGoToPrevious()
        {
            // False at index 0 and at -1, so going back stops at the first item.
            return _selectedAutochartistIndex > ZeroIndex;
        }

        private void GoToPrevious()
        {
            if (!_autochartistsWithSelectedTimeFrame.Any())
            {
                return;
            }

            --_selectedAutochartistIndex;
            _selectedAutochartist = _autochartistsWithSelectedTimeFrame[_selectedAutochartistIndex];
            _autochartistViewModelSwitcher.SwitchTo(_autochartistViewModelFactory.Create(_selectedAutochartist));
            RefreshFlipCommands();
        }

        private async void GetAutochartistsIfNeeded()
        {
            // When the feature is off nothing is loaded, and the card stays invisible with empty
            // arrays.
            if (!_buildConfiguration.ShowAutochartists)
            {
                return;
            }

            await _autochartistRepository.ReadyAsync(_privateCancellationToken.PublicToken)
                                         .HandleCancellation();

            // The card may have been disposed while waiting for the repository, so the token is
            // checked before the fetch.
            if (_privateCancellationToken.IsCanceled)
            {
                return;
            }

            LoadingAutochartistResult loadingAutochartistResult = await _autochartistRepository.GetAsync(_symbolModel.AutochartistAlias, _privateCancellationToken.PublicToken)
                                                                                               .AsTaskWithoutException();
            // The fetched patterns replace the empty initial array and are the source for all
            // later filtering.
            _allAutochartists = loadingAutochartistResult.Autochartists;

            // The time frame must be chosen first, because filtering compares each interval
            // against TimeFrame; visibility is refreshed last, once the data is in place.
            CalculateTimeFrame();
            FilterAutochartistsByTimeFrame();
            _isVisible.Refresh();
        }

        private void CalculateTimeFrame()
        {
            if (!_allAutochartists.Any())
            {
                return;
            }

            // Intervals in minutes are mapped to TimeFrame values, sorted by enum value and
            // de-duplicated; three patterns with two equal intervals give two entries.
            _timeFrames = _allAutochartists.Select(autochartist => autochartist.Interval.FromMinutesToTimeFrame())
                                           .OrderBy(timeFrame => timeFrame)
                                           .Distinct()
                                           .ToArray();
            TimeFrame? defaultTimeFrame = _autochartistPersistenceService.GetDefaultTimeFrameFor(_symbolModel.Name);

            // A stored default is used only if the loaded patterns contain it; otherwise the first
            // sorted time frame is used.
            if (defaultTimeFrame != null && _timeFrames.Contains(defaultTimeFrame.Value))
            {
                TimeFrame = defaultTimeFrame;
            }
            else
            {
                TimeFrame = _timeFrames.FirstOrDefault();
            }
        }

        private void FilterAutochartistsByTimeFrame()
        {
            // With no loaded patterns the filtered set, the selection and the index keep their
            // empty starting values.
            if (!_allAutochartists.Any())
            {
                return;
            }

            // Keeps the patterns whose interval in minutes equals the selected time frame
            // converted to minutes.
            _autochartistsWithSelectedTimeFrame = _allAutochartists.Where(autochartist => autochartist.Interval == TimeFrame.ToMinutes())
                                                                   .ToArray();
            _selectedAutochartist = _autochartistsWithSelectedTimeFrame.FirstOrDefault();
            _autochartistViewModelSwitcher.SwitchTo(_autochartistViewModelFactory.Create(_selectedAutochartist));
            // Selection starts at the first match, or at -1 when no pattern has this interval.
            _selectedAutochartistIndex = _autochartistsWithSelectedTimeFrame.Any() ? ZeroIndex : UnknownIndex;
            RefreshFlipCommands();
        }

        private void RefreshFlipCommands()
        {
            // Called after every index change, so the counter text and both flip commands'
            // can-execute state match the new position.
            _selectedAutochartistAndCountString.Refresh();
            NextAutochartistCommand.RaiseCanExecuteChanged();
            PreviousAutochartistCommand.RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            // The switch handlers are detached first, so a switch that finishes late no longer
            // sets the card's properties.
            _autochartistViewModelSwitcher.SwitchStarted -= AutochartistViewModelSwitchStarted;
            _autochartistViewModelSwitcher.Switched -= AutochartistViewModelSwitched;

            // Cancelling makes pending loads and dialog continuations return at their token
            // checks.
            _privateCancellationToken.Cancel();
            NextAutochartistCommand.Dispose();
            PreviousAutochartistCommand.Dispose();
            SwitchTimeFrameCommand.Dispose();
            ShowDetailsCommand.Dispose();
            _autochartistViewModelSwitcher.Dispose();
        }
    }
}

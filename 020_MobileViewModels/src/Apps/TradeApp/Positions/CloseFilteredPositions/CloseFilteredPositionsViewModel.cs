/*
 * Screen model that lets the user narrow a set of positions by trade side and net profit sign,
 * then close the matching ones after a confirmation. It keeps two filtered collections over the
 * same repository: AllPositions uses only the caller's filter, and FilteredPositions uses a
 * PositionsFilter that wraps that filter and adds the toggles. Each toggle property writes through
 * a thread-safe field into PositionsFilter. A change in either collection comes back through
 * OnCollectionChanged, which runs a subclass hook and then refreshes the button label and its
 * enabled state. Defaults are applied in the constructor and again right after a close request is
 * sent.
 */
using System;
using System.Linq;
using Common.Domain;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.TradingQueue;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(ICloseFilteredPositionsViewModel))]
    public class CloseFilteredPositionsViewModel : TabOrScreenViewModel, ICloseFilteredPositionsViewModel, IRepositoryItemsChangedEventListener
    {
        private readonly IQuickTradeCheckToleranceSettingsService _checkToleranceSettingsService;
        /// <summary>
        /// Holds the button label with the "filtered/all" counts; it is recomputed only when
        /// UpdateClosePositionsCommandState calls Refresh.
        /// </summary>
        private readonly ICalculatedField<string> _closePositionsCommandTextField;
        private readonly IClosePositionsService _closePositionsService;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Each of the four toggle fields is created with a callback that writes the value into the
        /// matching PositionsFilter property, so the bound UI state and the filter stay in step.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isBuyTradeSideSelectedField;
        private readonly IMobileThreadSafeField<bool> _isNetPnLLosingSelectedField;
        private readonly IMobileThreadSafeField<bool> _isNetPnLProfitableSelectedField;
        private readonly IMobileThreadSafeField<bool> _isSellTradeSideSelectedField;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// AllPositions passes only the caller's filter and supplies the label total and the
        /// default toggle values; FilteredPositions also applies the toggles and any symbol
        /// selection.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<IPosition> AllPositions;
        protected readonly IFilteredRepositoryItemsCollection<IPosition> FilteredPositions;
        protected readonly IPositionsFilter PositionsFilter;

        public CloseFilteredPositionsViewModel(
            IRepositoryItemsFilter<IPosition> allPositionsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, IPositionsFilter> positionsFilterFactory,
            IPositionRepository positionRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IClosePositionsService closePositionsService,
            IQuickTradeCheckToleranceSettingsService checkToleranceSettingsService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDialogService dialogService,
            INavigationService navigationService)
        {
            // The wrapper is built on the same allPositionsFilter, and MatchesTheFilter ANDs it
            // with every other condition, so FilteredPositions can never hold a position that
            // AllPositions lacks.
            PositionsFilter = positionsFilterFactory.Create(allPositionsFilter);
            _closePositionsService = closePositionsService;
            _checkToleranceSettingsService = checkToleranceSettingsService;
            _dialogService = dialogService;
            _navigationService = navigationService;
            AllPositions = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions, allPositionsFilter);
            FilteredPositions = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions, PositionsFilter);
            _isBuyTradeSideSelectedField = MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsBuyTradeSideSelected = value);
            _isSellTradeSideSelectedField = MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsSellTradeSideSelected = value);
            _isNetPnLProfitableSelectedField = MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsNetPnLProfitableSelected = value);
            _isNetPnLLosingSelectedField = MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsNetPnLLosingSelected = value);
            // Both collections must already exist at this point, because the initial label value
            // is computed immediately from their counts.
            _closePositionsCommandTextField = CalculatedFields.CreateCalculatedField(this, nameof(ClosePositionsCommandText), GetClosePositionsCommandText, GetClosePositionsCommandText());
            // The command is enabled only while FilteredPositions has at least one item;
            // RaiseCanExecuteChanged makes the UI query this again.
            ClosePositionsCommand = mobileRelayCommandFactory.Create(ClosePositions, () => FilteredPositions.Any());

            // Both collections report here, because a change to AllPositions alone, such as a new
            // position, still changes the label's total.
            AllPositions.ChangedEvent.AddListener(this);
            FilteredPositions.ChangedEvent.AddListener(this);

            SetDefaultFilterValues();
        }

        /// <summary>
        /// A toggle defaults to on only if some position in AllPositions would pass it. For
        /// example, if every position is a profitable Buy, Buy and Profitable start on and Sell and
        /// Losing start off. A zero result counts as profitable because the test is "not Negative".
        /// If AllPositions is empty, all four start off and the command is disabled.
        /// </summary>
        private bool DefaultIsBuyTradeSideSelected => AllPositions.Any(position => position.TradeSide == TradeSide.Buy);
        private bool DefaultIsSellTradeSideSelected => AllPositions.Any(position => position.TradeSide == TradeSide.Sell);
        private bool DefaultIsNetPnLProfitableSelected => AllPositions.Any(position => position.NetProfitSign != ProfitSign.Negative);
        private bool DefaultIsNetPnLLosingSelected => AllPositions.Any(position => position.NetProfitSign == ProfitSign.Negative);

        #region ICloseFilteredPositionsViewModel Members

        public bool IsBuyTradeSideSelected
        {
            get
            {
                return _isBuyTradeSideSelectedField.Get();
            }

            set
            {
                _isBuyTradeSideSelectedField.Set(value);
            }
        }

        public bool IsSellTradeSideSelected
        {
            get
            {
                return _isSellTradeSideSelectedField.Get();
            }

            set
            {
                _isSellTradeSideSelectedField.Set(value);
            }
        }

        public bool IsNetPnLProfitableSelected
        {
            get
            {
                return _isNetPnLProfitableSelectedField.Get();
            }

            set
            {
                _isNetPnLProfitableSelectedField.Set(value);
            }
        }

        public bool IsNetPnLLosingSelected
        {
            get
            {
                return _isNetPnLLosingSelectedField.Get();
            }

            set
            {
                _isNetPnLLosingSelectedField.Set(value);
            }
        }

        public IMobileCommand ClosePositionsCommand { get; }

        public string ClosePositionsCommandText => _closePositionsCommandTextField.Value;

        public string AnalyticScreenId => "ClosePositions";

        public string Title => MobileStrings.ClosePositions;

        #endregion

        #region Private Methods

        /// <summary>
        /// The subclass hook runs first, then the label and the enabled state are refreshed.
        /// </summary>
        public void OnCollectionChanged()
        {
            OnFilteredPositionsChanged();
            UpdateClosePositionsCommandState();
        }

        /// <summary>
        /// Empty here; subclasses override it to react to changes in FilteredPositions.
        /// </summary>
        protected virtual void OnFilteredPositionsChanged()
        {
        }

        private void UpdateClosePositionsCommandState()
        {
            _closePositionsCommandTextField.Refresh();
            ClosePositionsCommand.RaiseCanExecuteChanged();
        }

        private string GetClosePositionsCommandText()
        {
            // With 3 of 5 positions passing the filter, the format argument is "3/5".
            var filteredPositionsCount = FilteredPositions.Count();
            var allPositionsCount = AllPositions.Count();

            return string.Format(MobileStrings.CloseFilteredPositionsViewModel_ClosePositions_0, $"{filteredPositionsCount}/{allPositionsCount}");
        }

        #endregion

        #region Reset

        /// <summary>
        /// Assigning through the properties pushes each value into PositionsFilter; OnReset then
        /// lets a subclass clear its own state.
        /// </summary>
        private void SetDefaultFilterValues()
        {
            IsBuyTradeSideSelected = DefaultIsBuyTradeSideSelected;
            IsSellTradeSideSelected = DefaultIsSellTradeSideSelected;
            IsNetPnLProfitableSelected = DefaultIsNetPnLProfitableSelected;
            IsNetPnLLosingSelected = DefaultIsNetPnLLosingSelected;

            OnReset();
        }

        protected virtual void OnReset()
        {
        }

        #endregion

        #region Close Positions

        /// <summary>
        /// async void, so it runs as the command's fire-and-forget handler. A cancelled or failed
        /// dialog, or any result other than a successful true, leaves everything unchanged.
        /// </summary>
        private async void ClosePositions()
        {
            var result = await _dialogService.ShowConfirmationAsync(
                MobileStrings.Positions_CloseAllConfirmationTitle,
                MobileStrings.Positions_CloseAllConfirmationText,
                MobileStrings.Yes,
                MobileStrings.Cancel,
                Core.Framework.Extension.Cancellation.PublicCancellationToken.None);
            if (!result.SucceededWith(true))
            {
                return;
            }

            // ToArray captures the selection now, so the reset of the filter below cannot change
            // what is sent. Each parameter uses the position's estimated close price as the
            // desired VWAP and the current tolerance setting.
            var positionsToClose = FilteredPositions
                .Select(position => new ClosePositionParameter(position, "tradeWatch_Close", VwapCalculationMode.LiveData)
                {
                    DesiredVwap = position.EstimatedClosePrice,
                    CheckTolerance = _checkToleranceSettingsService.CheckTolerance
                }).ToArray();

            var closePositionPromise = _closePositionsService.ClosePositionsAsync(positionsToClose);

            // The screen closes only when the close request succeeds; on failure it stays open.
            closePositionPromise.OnSuccess(CloseScreen);

            // The defaults are applied again as soon as the request is sent, without waiting for
            // its outcome.
            SetDefaultFilterValues();
        }

        /// <summary>
        /// The promise result is ignored; only success triggers this call.
        /// </summary>
        private void CloseScreen(PromiseResult parameter)
        {
            _navigationService.Close(this);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Listeners are removed before the collections are disposed, so no change can call back
        /// into a half-disposed instance. It is virtual so a subclass can dispose its own parts and
        /// then call this.
        /// </summary>
        public virtual void Dispose()
        {
            AllPositions.ChangedEvent.RemoveListener(this);
            FilteredPositions.ChangedEvent.RemoveListener(this);

            AllPositions.Dispose();
            FilteredPositions.Dispose();

            _isBuyTradeSideSelectedField.Dispose();
            _isSellTradeSideSelectedField.Dispose();
            _isNetPnLLosingSelectedField.Dispose();
            _isNetPnLProfitableSelectedField.Dispose();

            ClosePositionsCommand.Dispose();
        }

        #endregion
    }
}

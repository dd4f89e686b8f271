/*
 * Dialog view model that copies the read-only popular markets watchlist into a new watchlist under
 * a name the user types. Each edit of the name re-evaluates the submit command, and the
 * description is recalculated whenever the popular markets repository reports a readiness change.
 * On submit, it merges the popular market symbols with the extra symbols and asks the watchlist
 * manager to create the watchlist. If that succeeds, it makes the new watchlist current and raises
 * the duplicated notification.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Promises;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellations.Factories;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Threading.Results;
using System.Linq;
using System.Threading.Tasks;
using Mobile.LocalizedStrings;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist {
    public class DuplicatePopularMarketWatchlistDialogFragmentViewModel : SimpleDialogViewModelBase, IDuplicatePopularMarketWatchlistDialogFragmentViewModel {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DuplicatePopularMarketWatchlistDialogFragmentViewModel));

        /// <summary>
        /// These extra symbols are placed after the popular market symbols when the copy is built.
        /// </summary>
        private readonly AdditionalSymbols _additionalSymbols;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        /// <summary>
        /// Backs Description. It keeps the last computed text until Refresh recomputes it.
        /// </summary>
        private readonly ICalculatedField<string> _descriptionField;
        private readonly IMobileThreadSafeField<string> _nameField;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
        private readonly IWatchlistDuplicatedNotificationService _watchlistDuplicatedNotificationService;
        private readonly IWatchlistManagerService _watchlistManagerService;

        public DuplicatePopularMarketWatchlistDialogFragmentViewModel(
            AdditionalSymbols additionalSymbols,
            IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IWatchlistManagerService watchlistManagerService, 
            ICurrentWatchlistRepository currentWatchlistRepository,
            IWatchlistDuplicatedNotificationService watchlistDuplicatedNotificationService)
            : base(mobileRelayCommandFactory, navigationService) {
            _additionalSymbols = additionalSymbols;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _watchlistManagerService = watchlistManagerService;
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchlistDuplicatedNotificationService = watchlistDuplicatedNotificationService;

            // Every change to Name calls RaiseSubmitCanExecuteChanged, so the submit command's
            // enabled state follows the typed text.
            _nameField = MobileThreadSafeFields.CreateMutable<string>(this, RaiseSubmitCanExecuteChanged);
            // The initial value is computed right here. After that, the text changes only when the
            // readiness handler calls Refresh.
            _descriptionField = CalculatedFields.CreateCalculatedField<string>(this, nameof(Description), CalculateDescription, CalculateDescription());

            _popularMarketsWatchlistRepository.IsReadyChanged += OnPopularMarketsWatchlistRepositoryIsReadyChanged;
        }

        public override string AnalyticScreenId => nameof(DuplicatePopularMarketWatchlistDialogFragmentViewModel);

        public string Description {
            get { return _descriptionField.Value; }
        }

        public string Name {
            get { return _nameField.Get(); }
            set { _nameField.Set(value, nameof(Name)); }
        }

        #region interface

        private void OnPopularMarketsWatchlistRepositoryIsReadyChanged() {
            _descriptionField.Refresh();
        }

        private string CalculateDescription() {
            // Returns empty text while the repository is not ready or has no model, so no name is
            // formatted from a watchlist that is absent.
            if (!_popularMarketsWatchlistRepository.IsReady || _popularMarketsWatchlistRepository.WatchlistModel == null) {
                return string.Empty;
            }
            return string.Format(MobileStrings.DuplicatePopularMarketWatchlistDialogViewModel_WatchlistIsReadOnlyAndCannotBeModified,
                _popularMarketsWatchlistRepository.WatchlistModel.Name);
        }

        /// <summary>
        /// Submit requires a name with characters and all three readiness flags to be true. A name
        /// without characters disables submit whatever the readiness state.
        /// </summary>
        protected override bool CanSubmit() {
            return Name.HasChars() && _popularMarketsWatchlistRepository.IsReady && _watchlistManagerService.IsReady && _currentWatchlistRepository.IsReady;
        }

        protected override void OnCancel() {}

        protected override async Task OnSubmit() {

            // The popular symbols come first and the extras follow. Distinct keeps the first
            // occurrence of each symbol, so popular {A, B} plus extras {B, C} gives {A, B, C}.
            var symbols = _popularMarketsWatchlistRepository.WatchlistModel.Symbols.Concat(_additionalSymbols.SymbolNames).Distinct().ToArray();
            // The creation is awaited through AsTaskWithoutException, so the outcome is read from
            // Succeed and Value rather than caught.
            var createResult = await _watchlistManagerService.CreateWatchlist(Name, symbols).AsTaskWithoutException();

            // On failure, the only action is a log line. The current watchlist stays as it was,
            // and no notification is raised.
            if (!createResult.Succeed) {
                _logger.Info("Duplication failed! Entered name value: " + Name + ", " +
                    $"createResult succeed status: {createResult.Succeed}" +
                    $"popularMarketsWatchlistRepository is ready: {_popularMarketsWatchlistRepository.IsReady}, " +
                    $"watchlistManagerService is ready: {_watchlistManagerService.IsReady}, " +
                    $"currentWatchlistRepository is ready: {_currentWatchlistRepository.IsReady}.");
                return;
            }

            _logger.Info($"Successful duplication. Setting current watchlist to {createResult.Value}");
            // Current is set before the notification is raised, so listeners already see the new
            // watchlist as current.
            _currentWatchlistRepository.Current = createResult.Value;
            _watchlistDuplicatedNotificationService.RaiseDuplicated();
        }
        #endregion

        public override void Dispose() {
            // Detaches the handler added in the constructor before the name field and the base are
            // disposed.
            _popularMarketsWatchlistRepository.IsReadyChanged -= OnPopularMarketsWatchlistRepositoryIsReadyChanged;
            _nameField.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Casts SubmitCommand to IMobileCommand to reach RaiseCanExecuteChanged, which signals
        /// that the command's enabled state may have changed.
        /// </summary>
        private void RaiseSubmitCanExecuteChanged() {
            ((IMobileCommand)SubmitCommand).RaiseCanExecuteChanged();
        }

    }
}

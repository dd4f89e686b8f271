/*
 * Shared base for the watchlist editing commands. It allows execution only while both watchlist
 * repositories report ready and a current watchlist exists, and it raises CanExecuteChanged
 * whenever readiness or the current watchlist changes. Subclasses choose what to open and
 * otherwise call DuplicatePopularMarketWatchlistAsync, which copies the popular markets watchlist
 * and sets the copy as current. Dispose detaches both handlers and disposes the readiness wrapper
 * this class created.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    public abstract class EditSymbolsCommandBase : AsyncMobileCommandBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(EditSymbolsCommandBase));

        private readonly IDuplicateWatchlistService _duplicateWatchlistService;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
        /// <summary>
        /// Combines the readiness of the current and popular markets repositories; this class
        /// creates it, so it also disposes it.
        /// </summary>
        private readonly ReadyStatusWrapper _servicesReadyStatusWrapper;

        /// <summary>
        /// Exposed to subclasses so they can check whether the current watchlist is editable.
        /// </summary>
        protected readonly ICurrentWatchlistRepository CurrentWatchlistRepository;

        protected EditSymbolsCommandBase(
            INavigationService navigationService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IDuplicateWatchlistService duplicateWatchlistService
        ) : base(true)
        {
            NavigationService = navigationService;
            CurrentWatchlistRepository = currentWatchlistRepository;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _duplicateWatchlistService = duplicateWatchlistService;

            _servicesReadyStatusWrapper =
                new ReadyStatusWrapper(currentWatchlistRepository, popularMarketsWatchlistRepository);

            CurrentWatchlistRepository.CurrentChanged += CurrentWatchlistRepositoryOnChanged;
            _servicesReadyStatusWrapper.IsReadyChanged += OnServicesReadyStatusWrapperIsReadyChanged;
        }

        protected INavigationService NavigationService { get; }

        private void OnServicesReadyStatusWrapperIsReadyChanged()
        {
            RaiseCanExecuteChanged();
        }

        private void CurrentWatchlistRepositoryOnChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected override bool CanExecuteForMainThread()
        {
            // Both conditions are needed: the repositories must be ready and a current watchlist
            // must exist before either subclass branch can act.
            return _servicesReadyStatusWrapper.IsReady && CurrentWatchlistRepository.Current != null;
        }

        protected async Task DuplicatePopularMarketWatchlistAsync()
        {
            var dynamicWatchlistModel = _popularMarketsWatchlistRepository.WatchlistModel;
            var duplicatedModel = await _duplicateWatchlistService.DuplicateAsync(dynamicWatchlistModel);
            // The duplication is awaited, so CanExecute is checked again afterwards in case
            // readiness or the current watchlist changed meanwhile; a null copy leaves the current
            // watchlist as it was.
            if (duplicatedModel == null || !CanExecuteForMainThread())
                return;

            _logger.Info($"{nameof(DuplicatePopularMarketWatchlistAsync)}. Setting current watchlist to {duplicatedModel}");
            CurrentWatchlistRepository.Current = duplicatedModel;
        }

        #region Disposable

        public override void Dispose()
        {
            // Handlers are detached before the wrapper is disposed, and base.Dispose runs last.
            CurrentWatchlistRepository.CurrentChanged -= CurrentWatchlistRepositoryOnChanged;
            _servicesReadyStatusWrapper.IsReadyChanged -= OnServicesReadyStatusWrapperIsReadyChanged;
            _servicesReadyStatusWrapper.Dispose();
            base.Dispose();
        }

        #endregion
    }
}

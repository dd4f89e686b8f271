/*
 * Provides the action button shown by position-related blotter items, plus a factory that builds
 * one per item. When the item's credentials share the active account's login, the button opens the
 * position modification screen; otherwise it logs in to the item's account. Visibility is a
 * calculated field refreshed on two repository signals: readiness changes and the closing of this
 * position. The constructor subscribes to the position repository and Dispose unsubscribes, so
 * each instance must be disposed by the item that owns it.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using System.Linq;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public class PositionActionViewModel : ViewModel, IPositionActionViewModel, IIsReadyChangedListener
    {
        #region Fields

        private readonly IAnalyticService _analyticService;
        private readonly IBlotterItem _blotterItem;
        /// <summary>
        /// Id of the position this button acts on. It is matched against repository positions and
        /// against closed-position notifications.
        /// </summary>
        private readonly long _blotterPositionId;
        private readonly ITraderCredentials _blotterTradingCredentials;
        private readonly IConnectionManager _connectionManager;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly INavigationService _navigationService;
        private readonly IPositionRepository _positionRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        #endregion Fields

        #region Constructors

        public PositionActionViewModel(
            IBlotterItem blotterItem,
            long blotterPositionId,
            ITraderCredentials blotterTradingCredentials,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IPositionRepository positionRepository,
            ITradingAccountInfo tradingAccountInfo,
            IConnectionManager connectionManager,
            IAnalyticService analyticService)
        {
            _blotterItem = blotterItem;
            _blotterPositionId = blotterPositionId;
            _blotterTradingCredentials = blotterTradingCredentials;
            _positionRepository = positionRepository;
            _tradingAccountInfo = tradingAccountInfo;
            _navigationService = navigationService;
            _connectionManager = connectionManager;
            _analyticService = analyticService;

            // The label is fixed at construction, while ShowDetails reads CanModifyPosition again
            // at tap time.
            Text = CanModifyPosition ? MobileStrings.ModifyPosition : MobileStrings.SwitchToThisAccount;

            Command = navigationCommandFactory.Create(ShowDetails);

            // Created before the subscriptions below because both handlers call
            // _isVisible.Refresh.
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateIsActionButtonVisible);

            _positionRepository.PositionClosed += OnPositionClosed;
            // Registers this object's IIsReadyChangedListener implementation; Dispose removes it
            // again.
            _positionRepository.IsReadyChangedEvent.AddListener(this, true);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Compares the active account's login with the item's credentials. Null credentials make
        /// it false, which selects the switch-account label and path.
        /// </summary>
        private bool CanModifyPosition => _tradingAccountInfo.Login == _blotterTradingCredentials?.Login;

        #endregion Properties

        #region Interface Implementations

        /// <summary>
        /// Recalculates visibility whenever the repository's readiness changes, since the
        /// calculation depends on IsReady.
        /// </summary>
        void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender) => _isVisible.Refresh();

        #endregion Interface Implementations

        #region Interface Implementations

        public bool IsVisible => _isVisible.Value;

        public string Text { get; }

        public INavigationCommand Command { get; }

        #endregion Interface Implementations

        #region Methods

        private void OnPositionClosed(PositionClosedArgs args)
        {
            // Closures of other positions leave this button unchanged.
            if (args.Position.Id != _blotterPositionId)
                return;

            _isVisible.Refresh();
        }

        /// <summary>
        /// Switch-account buttons always stay visible. A modify button shows only while the
        /// repository is ready and still holds the position. For example, if the logins match and
        /// this position has been closed, Any finds nothing and the button hides.
        /// </summary>
        private bool CalculateIsActionButtonVisible()
        {
            if(!CanModifyPosition)
            {
                return true;
            }
            return _positionRepository.IsReady && _positionRepository.Positions.Any(p => p.Id == _blotterPositionId);
        }

        private void ShowDetails()
        {
            if (CanModifyPosition)
            {
                _analyticService.Track(new ModifyPositionTapAnalyticEvent(_blotterItem.DynamicAndNotUniqueId,
                    _blotterItem.AnalyticItemType));

                // SymbolName comes from a fresh repository lookup. It is null if the position is
                // no longer there when tapped.
                _navigationService.Push(typeof(ModifyPositionTabbedViewModel),
                    new ModifyPositionTabbedViewModelParameters
                    {
                        PositionId = _blotterPositionId,
                        SymbolName = _positionRepository.GetPositionById(_blotterPositionId)?.SymbolName
                    }
                );
            }
            else
            {
                var credentials = _blotterTradingCredentials;

                // Without credentials there is nothing to switch to, so the tap is ignored.
                if (credentials == null)
                    return;

                // Account-switch analytics are tracked only after the login succeeds.
                _connectionManager
                    .LoginToServer(credentials, AuthenticationMethod.Auto)
                    .OnSuccess(_ => _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(credentials,
                        _blotterItem.DynamicAndNotUniqueId,
                        _blotterItem.AnalyticItemType)));
            }
        }

        /// <summary>
        /// The factory hands the same repository to every instance. Unsubscribing from both
        /// repository signals stops it from calling into this instance. The command is disposed
        /// last.
        /// </summary>
        public void Dispose()
        {
            _positionRepository.PositionClosed -= OnPositionClosed;
            _positionRepository.IsReadyChangedEvent.RemoveListener(this);
            Command.Dispose();
        }

        #endregion Methods
    }

    /// <summary>
    /// Registered as a single instance. It holds the shared services and combines them with
    /// per-item arguments in Create.
    /// </summary>
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.Single, typeof(IPositionActionViewModelFactory))]
    public class PositionActionViewModelFactory : IPositionActionViewModelFactory
    {
        private readonly IConnectionManager _connectionManager;
        private readonly IAnalyticService _analyticService;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly IPositionRepository _positionRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public PositionActionViewModelFactory(INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IPositionRepository positionRepository, ITradingAccountInfo tradingAccountInfo,
            IConnectionManager connectionManager, IAnalyticService analyticService)
        {
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _positionRepository = positionRepository;
            _tradingAccountInfo = tradingAccountInfo;
            _connectionManager = connectionManager;
            _analyticService = analyticService;
        }

        /// <summary>
        /// Each call returns a new view model, which the caller owns and must dispose.
        /// </summary>
        public IPositionActionViewModel Create(IBlotterItem blotterItem, long blotterPositionId,
            ITraderCredentials blotterTraderCredentials) => new PositionActionViewModel(blotterItem, blotterPositionId,
            blotterTraderCredentials,
            _navigationService,
            _navigationCommandFactory, _positionRepository, _tradingAccountInfo, _connectionManager, _analyticService);
    }
}

using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Messages.FromSmallDomain;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using Mobile.CrossDomain.Repositories;
using Mobile.CrossDomain.Trade;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    /// <summary>
    /// Builds account, positions and pending orders only when an indicator first asks for any of
    /// them.
    /// </summary>
    public class LazyAccountProvider : IAccountProvider, IPositionsProvider, IPendingOrdersProvider
    {
        private readonly ISmallPositionStorage _smallPositionStorage;
        private readonly ISmallPendingOrdersStorage _smallPendingOrdersStorage;
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly ISafeExecuteService _safeExecuteService;
        private readonly ISmallAlgoTimeService _timeService;
        private Account _account;
        private SmallPendingOrdersController _smallPendingOrdersController;
        private SmallPositionsController _smallPositionsController;

        public LazyAccountProvider(ISmallPositionStorage smallPositionStorage, ISmallPendingOrdersStorage smallPendingOrdersStorage,
            IMessageDispatcher messageDispatcher, ISafeExecuteService safeExecuteService, ISmallAlgoTimeService timeService)
        {
            _smallPositionStorage = smallPositionStorage;
            _smallPendingOrdersStorage = smallPendingOrdersStorage;
            _messageDispatcher = messageDispatcher;
            _safeExecuteService = safeExecuteService;
            _timeService = timeService;
        }

        public IAccount GetAccount()
        {
            InitializeAccountIfNeeded();

            return _account;
        }

        public dorlaTor.API.PendingOrders GetPendingOrders()
        {
            InitializeAccountIfNeeded();

            return _smallPendingOrdersController.PendingOrders;
        }

        public dorlaTor.API.Positions GetPositions()
        {
            InitializeAccountIfNeeded();

            return _smallPositionsController.Positions;
        }

        private void InitializeAccountIfNeeded()
        {
            // _account is set only after both controllers exist, so a non-null account means all
            // three are ready.
            if (_account != null)
            {
                return;
            }
            // One refusing trade object is shared by positions and pending orders, so neither can
            // trade.
            var indicatorNewTrade = new IndicatorNewTrade();

            _smallPositionsController = new SmallPositionsController(_smallPositionStorage, indicatorNewTrade, _messageDispatcher, _safeExecuteService, _timeService);
            // Pending orders get the position storage as well as their own.
            _smallPendingOrdersController = new SmallPendingOrdersController(_smallPendingOrdersStorage, _messageDispatcher, _safeExecuteService, _smallPositionStorage, indicatorNewTrade, _timeService);
            _account = new Account(_smallPositionsController.DeprecatedPositions, _smallPendingOrdersController.DeprecatedPendingOrders);
            // The controller is not kept; it is created here for its side effects on the
            // dispatcher and the account.
            var _ = new SmallAccountController(_messageDispatcher, _account);
            // Asks for account data and waits for the response to initialize the account before
            // returning.
            _messageDispatcher.SendMessageWithResponse<GetAccountMessage, InitializeAccountDataMessage>(new GetAccountMessage());
        }
    }
}

/*
 * Turns a rejected-order blotter item into display text and one action button. The constructor
 * reads the item's event info once and fixes every text property, while the action decides its
 * branch again at tap time. When the rejected order belongs to the logged-in account, the action
 * tracks a repeat-order tap and opens order creation prefilled from the rejected order. Otherwise
 * it logs in to the order's account and tracks the switch once the login succeeds.
 * OrderTypeExtensions maps the order type onto the matching order-creation tab.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Trade;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public class OrderRejectedItemViewModel : BlotterItemViewModelBase, IOrderRejectedItemViewModel
    {
        #region Fields

        /// <summary>
        /// Kept because CanRepeatOrder and ShowDetails read the event info again after
        /// construction.
        /// </summary>
        private readonly IOrderRejectedBlotterItem _blotterItem;
        private readonly IConnectionManager _connectionManager;
        private readonly INavigationService _navigationService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        #endregion Fields

        #region Constructor

        public OrderRejectedItemViewModel(
            IOrderRejectedBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            ITradingAccountInfo tradingAccountInfo,
            IConnectionManager connectionManager,
            IAnalyticService analyticService)
            : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            _blotterItem = blotterItem;
            _navigationService = navigationService;
            _tradingAccountInfo = tradingAccountInfo;
            _connectionManager = connectionManager;

            var eventInfo = _blotterItem.EventInfo;

            // Formatted once and reused both as QuantityValueText and inside MainMessageText, so
            // the two show the same quantity text.
            var quantityString = blotterSizeFormatter.FormatAsQuantityString(eventInfo.Size);

            SymbolName = eventInfo.SymbolName;
            Title = string.Format(MobileStrings._0_PendingOrderRejected, SymbolName);

            var traderCredentials = eventInfo.TraderCredentials;

            AccountText = traderCredentials.GetAccountText();
            OrderTypeString = $"{eventInfo.TradeSide.ToLocalizedString()} {eventInfo.OrderType.ToLocalizedString()}";
            TakeProfit = eventInfo.TakeProfit;
            StopLoss = eventInfo.StopLoss;
            OrderId = eventInfo.OrderId;
            // Live is the value passed to the extension as the default for credentials that give
            // no environment type.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
            RejectReasonText = eventInfo.RejectReason;

            QuantityValueText = quantityString;

            MainMessageText = string.Format(MobileStrings.Your_0_1_OrderFor_2_HasBeenRejectedDueTo_3_Error,
                eventInfo.TradeSide,
                eventInfo.OrderType,
                quantityString,
                eventInfo.SymbolName,
                eventInfo.RejectReason
            );

            // The label is fixed here from the account active at construction. ShowDetails
            // evaluates CanRepeatOrder again when tapped.
            ShowDetailsText = CanRepeatOrder ? MobileStrings.RepeatOrder : MobileStrings.SwitchToThisAccount;
            // The command wraps ShowDetails and is owned by this instance, which disposes it in
            // Dispose.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Evaluated on every access. It is true only when the active account's login equals the
        /// login in the event's credentials. With null credentials the ?. yields null, the
        /// comparison is false, and the switch-account path is taken.
        /// </summary>
        private bool CanRepeatOrder => _tradingAccountInfo.Login == _blotterItem.EventInfo.TraderCredentials?.Login;

        public EnvironmentType EnvironmentType { get; }

        public string Title { get; }
        public string AccountText { get; }
        public string MainMessageText { get; }
        public string OrderTypeString { get; }
        public string SymbolName { get; }
        public string QuantityValueText { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long OrderId { get; }
        public string RejectReasonText { get; }

        public string ShowDetailsText { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Runs on tap and re-reads CanRepeatOrder, so the branch follows the account that is
        /// active now rather than at construction.
        /// </summary>
        private void ShowDetails()
        {
            var eventInfo = _blotterItem.EventInfo;

            if (CanRepeatOrder)
            {
                var lotSize = eventInfo.LotSize;
                
                // The repeat-order tap is tracked before the back stack is set.
                AnalyticService.Track(new RepeatOrderTapAnalyticEvent(ItemId, AnalyticItemType));

                // Passes SetBackStack a trade-app configuration for CreateOrderViewModel. It is
                // prefilled with the rejected order's symbol, tab kind, side, entry price and
                // converted size.
                _navigationService.SetBackStack(
                    BackStackConfigurationFactory.TradeApp.Create(
                        typeof(CreateOrderViewModel),
                        new CreateOrderViewModelParameters
                        {
                            SymbolName = eventInfo.SymbolName,
                            DesiredTabKind = eventInfo.OrderType.ToCreateOrderTabKind(),
                            TradeSide = eventInfo.TradeSide,
                            EntryPrice = eventInfo.Price,
                            Size = eventInfo.Size.ToDomainSize(lotSize)
                        }
                    )
                );
            }
            else
            {
                var credentials = eventInfo.TraderCredentials;

                // Without credentials there is no account to log in to, so the tap does nothing.
                if (credentials == null)
                {
                    return;
                }

                // Logs in with automatic authentication. The account-switch event is tracked only
                // in the success callback, so a failed login records nothing.
                _connectionManager
                    .LoginToServer(credentials, AuthenticationMethod.Auto)
                    .OnSuccess(
                        _ => AnalyticService.Track(new MobileAccountSwitchedAnalyticEvent(
                            credentials,
                            ItemId,
                            AnalyticItemType))
                    );
            }
        }

        /// <summary>
        /// Disposes the command this instance created, then runs the base disposal.
        /// </summary>
        public override void Dispose()
        {
            ShowDetailsCommand.Dispose();

            base.Dispose();
        }

        #endregion Methods
    }

    public static class OrderTypeExtensions
    {
        /// <summary>
        /// Limit, Stop and StopLimit map to tabs of the same name. Every other order type falls to
        /// the Market tab instead of throwing.
        /// </summary>
        public static CreateOrderTabKind ToCreateOrderTabKind(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                    return CreateOrderTabKind.Limit;

                case OrderType.Stop:
                    return CreateOrderTabKind.Stop;

                case OrderType.StopLimit:
                    return CreateOrderTabKind.StopLimit;

                default:
                    return CreateOrderTabKind.Market;
            }
        }
    }
}

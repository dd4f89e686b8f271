/*
 * Turns a closed-position blotter item into fixed display text, a formatted net profit and one
 * action button. The constructor copies event fields into properties, then composes the main
 * message from them, choosing the wording by how the position was closed. The action opens the
 * deal's details when the event belongs to the active account. Otherwise it logs in to the event's
 * account and tracks the switch on success. An event whose close type, or whose protection deal
 * type, has no wording makes construction throw.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Trade;
using Common.ViewModels.Formatting;
using Common.ViewModels.Positions;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Common.Domain;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public class PositionClosedItemViewModel : BlotterItemViewModelBase, IPositionClosedItemViewModel
    {
        #region Fields

        private readonly IConnectionManager _connectionManager;
        /// <summary>
        /// Kept because CanOpenDeal, OnAction and GetMainMessageText read it after construction.
        /// </summary>
        private readonly IPositionClosedEventInfo _eventInfo;
        private readonly INavigationService _navigationService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        #endregion Fields

        #region Constructor

        public PositionClosedItemViewModel(
            IPositionClosedBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            IBlotterSizeFormatter blotterSizeFormatter,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            ITradingAccountInfo tradingAccountInfo,
            IConnectionManager connectionManager,
            IAnalyticService analyticService) :
            base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            _navigationService = navigationService;
            _tradingAccountInfo = tradingAccountInfo;
            _connectionManager = connectionManager;
            _eventInfo = blotterItem.EventInfo;

            var quantityString = blotterSizeFormatter.FormatAsQuantityString(_eventInfo.Size);

            SymbolName = _eventInfo.SymbolName;
            DirectionText = _eventInfo.TradeSide.ToLocalizedString();

            TakeProfit = _eventInfo.TakeProfit;
            StopLoss = _eventInfo.StopLoss;
            PositionId = _eventInfo.PositionId;
            QuantityValueText = quantityString;
            var traderCredentials = _eventInfo.TraderCredentials;
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
            AccountText = traderCredentials.GetAccountText();
            // TradeSide, QuantityValueText and SymbolName must be assigned before
            // GetMainMessageText runs, because it formats all three.
            TradeSide = _eventInfo.TradeSide;
            Title = string.Format(MobileStrings._0_PositionClosed, SymbolName);
            MainMessageText = GetMainMessageText();

            // The label is chosen from the account active at construction, while OnAction checks
            // CanOpenDeal again at tap time.
            ActionText = CanOpenDeal ? MobileStrings.OpenDeal : MobileStrings.SwitchToThisAccount;
            ActionCommand = navigationCommandFactory.Create(OnAction);
            NetProfit = _eventInfo.NetProfit;
            // Credentials may be null here, so the ?. passes null for both the deposit asset name
            // and the digits in that case.
            NetProfitWithDepositCurrency =
                moneyFormatter.FormatWithOptionalPrecisionAndPrefixAsSign(_eventInfo.NetProfit,
                    _eventInfo.TraderCredentials?.DepositAssetDisplayName,
                    _eventInfo.TraderCredentials?.DepositAssetCurrencyDigits);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// True only when the active login equals the event's credential login. Null credentials
        /// give false.
        /// </summary>
        private bool CanOpenDeal => _tradingAccountInfo.Login == _eventInfo.TraderCredentials?.Login;

        private TradeSide TradeSide { get; }

        public string Title { get; }
        public string MainMessageText { get; }
        public decimal NetProfit { get; }
        public string NetProfitWithDepositCurrency { get; }

        public string ActionText { get; }
        public INavigationCommand ActionCommand { get; }
        public EnvironmentType EnvironmentType { get; }
        public string DirectionText { get; }
        public string AccountText { get; }
        public string SymbolName { get; }
        public string QuantityValueText { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long PositionId { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Branches on the account active at tap time.
        /// </summary>
        private void OnAction()
        {
            if (CanOpenDeal)
            {
                AnalyticService.Track(new OpenDealTapAnalyticEvent(ItemId, AnalyticItemType));

                // Opens DealDetailsViewModel for the event's DealId.
                _navigationService.Push(typeof(DealDetailsViewModel), new DealDetailsViewModelParameters
                {
                    DealId = _eventInfo.DealId
                });
            }
            else if (_eventInfo.TraderCredentials != null)
            {
                // Reached only with non-null credentials; without them the tap does nothing. The
                // account switch is tracked only after the login succeeds.
                _connectionManager
                    .LoginToServer(_eventInfo.TraderCredentials, AuthenticationMethod.Auto)
                    .OnSuccess(_ => AnalyticService.Track(new MobileAccountSwitchedAnalyticEvent(
                        _eventInfo.TraderCredentials,
                        ItemId,
                        AnalyticItemType))
                    );
            }
        }

        /// <summary>
        /// Each handled close type gets its own localized sentence. Every sentence takes side,
        /// quantity, symbol and execution price in that order.
        /// </summary>
        private string GetMainMessageText()
        {
            switch (_eventInfo.PositionClosedType)
            {
                case PositionClosedType.ClosedByUser:
                    return string.Format(MobileStrings.YouHaveSuccessfullyClosedYour_0_PositionFor_1_Of_2_AtVwap_3,
                        TradeSide, QuantityValueText, SymbolName, _eventInfo.ExecutionPrice);
                case PositionClosedType.ClosedByStopOut:
                    return string.Format(MobileStrings.Your_0_PositionFor_1_Of_2_HasBeenClosedBySmartStopOutAtVwap_3,
                        TradeSide, QuantityValueText, SymbolName, _eventInfo.ExecutionPrice);
                case PositionClosedType.ClosedByProtection:
                    // A protection close needs the deal type to tell a stop loss from a take
                    // profit. Any other deal type breaks out of the switch to the throw below.
                    switch (_eventInfo.DealType)
                    {
                        case DealType.DealIsStopLoss:
                            return string.Format(
                                MobileStrings.TheStopLossOfYour_0_PositionFor_1_Of_2_WasTriggeredOrderFilledAtVwap_3,
                                TradeSide, QuantityValueText, SymbolName, _eventInfo.ExecutionPrice);
                        case DealType.DealIsTakeProfit:
                            return string.Format(
                                MobileStrings.TheTakeProfitOfYour_0_PositionFor_1_Of_2_WasTriggeredOrderFilledAtVwap_3,
                                TradeSide, QuantityValueText, SymbolName, _eventInfo.ExecutionPrice);
                    }

                    break;
            }

            // Reached for any unlisted close type and for protection closes with another deal
            // type. The constructor calls this method, so such an event stops the view model from
            // being built.
            throw new ArgumentOutOfRangeException(nameof(PositionModifiedType), _eventInfo.PositionClosedType, null);
        }

        /// <summary>
        /// Disposes the action command, then runs the base disposal.
        /// </summary>
        public override void Dispose()
        {
            ActionCommand.Dispose();

            base.Dispose();
        }

        #endregion Methods
    }
}

/*
 * Turns a filled pending-order blotter item into fixed display text plus a position action button.
 * Every text property is computed once in the constructor from the item's event info. The button
 * is delegated to a PositionActionViewModel built for the position id carried by the event, so it
 * follows the same modify-or-switch-account rules as the modified-position item. This instance
 * owns that child and disposes it.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Extensions;
using Common.Domain.Trade;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.ValueSources;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public class PendingOrderFilledItemViewModel : BlotterItemViewModelBase, IPendingOrderFilledItemViewModel
    {
        #region Constructor

        public PendingOrderFilledItemViewModel(IPendingOrderFilledBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter, IAnalyticService analyticService,
            IPositionActionViewModelFactory positionActionViewModelFactory) : base(blotterItem,
            blotterTimeValueSourceFactory, analyticService)
        {
            var eventInfo = blotterItem.EventInfo;
            var traderCredentials = eventInfo.TraderCredentials;

            // Live is the default passed for credentials that give no environment type.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
            SymbolName = eventInfo.SymbolName;
            Title = string.Format(MobileStrings._0_PendingOrderFilled, SymbolName);
            AccountText = traderCredentials.GetAccountText();
            DirectionAndOrderTypeText = $"{eventInfo.TradeSide.ToLocalizedString()} {eventInfo.OrderType.ToLocalizedString()}";
            TakeProfit = eventInfo.TakeProfit;
            StopLoss = eventInfo.StopLoss;
            OrderId = eventInfo.OrderId;
            QuantityValueText = blotterSizeFormatter.FormatAsQuantityString(eventInfo.Size);


            // Built after DirectionAndOrderTypeText and QuantityValueText are assigned, because it
            // formats both. OrderPrice fills the last placeholder.
            MainMessageText = string.Format(MobileStrings.Your_0_OrderFor_1_Of_2_HasBeenFilledAtVWAP_3,
                DirectionAndOrderTypeText, QuantityValueText, eventInfo.SymbolName, eventInfo.OrderPrice);

            // The factory receives the item, the event's position id and its credentials. The
            // child subscribes to the position repository, so it must be disposed.
            PositionActionViewModel =
                positionActionViewModelFactory.Create(blotterItem, eventInfo.PositionId, eventInfo.TraderCredentials);
        }

        #endregion Constructor

        #region Properties

        public EnvironmentType EnvironmentType { get; }
        public string DirectionAndOrderTypeText { get; }

        public string Title { get; }
        public string AccountText { get; }
        public string MainMessageText { get; }
        public string SymbolName { get; }
        public string QuantityValueText { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long OrderId { get; }
        public IPositionActionViewModel PositionActionViewModel { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Disposes the child first so its repository subscriptions end, then runs the base
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            PositionActionViewModel.Dispose();

            base.Dispose();
        }

        #endregion Methods
    }
}

/*
 * Builds the read-only view model for a filled market order, computing every display value once in
 * the constructor from the item's event info and trader credentials. Title and main message come
 * from localized format strings, and the quantity comes from the blotter size formatter. A child
 * position action view model is tied to the position id and credentials, and Dispose releases it
 * before the base class's own disposal.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public class MarketOrderFilledItemViewModel : BlotterItemViewModelBase, IMarketOrderFilledItemViewModel
    {
        public MarketOrderFilledItemViewModel(IMarketOrderFilledBlotterItem blotterItem, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory, IBlotterSizeFormatter blotterSizeFormatter, IAnalyticService analyticService, IPositionActionViewModelFactory positionActionViewModelFactory) : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            var eventInfo = blotterItem.EventInfo;

            SymbolName = eventInfo.SymbolName;

            // PositionPrice goes through string.Format's default number formatting, not through a
            // price formatter.
            Title = $"{string.Format(MobileStrings._0_OrderFilledAt_1, SymbolName, eventInfo.PositionPrice)}";

            var credentials = eventInfo.TraderCredentials;

            AccountText = credentials.GetAccountText();

            TradeSide = eventInfo.TradeSide;

            TakeProfit = eventInfo.TakeProfit;

            StopLoss = eventInfo.StopLoss;

            PositionId = eventInfo.PositionId;

            // Read from the same credentials as AccountText, so both describe one account.
            EnvironmentType = credentials.GetEnvironmentTypeOrDefault();

            // Must be set before the main message, which embeds this formatted quantity instead of
            // the raw size.
            QuantityValueText = blotterSizeFormatter.FormatAsQuantityString(eventInfo.Size);

            // TradeSide is inserted via its ToString, so the enum member name appears in the
            // message.
            MainMessageText = string.Format(MobileStrings.Your_0_OrderFor_1_Of_2_HasBeenFilledAtVWAP_3, TradeSide, QuantityValueText, eventInfo.SymbolName, eventInfo.PositionPrice);

            // The child view model receives the whole blotter item, the position id and the
            // credentials.
            PositionActionViewModel = positionActionViewModelFactory.Create(blotterItem, eventInfo.PositionId, eventInfo.TraderCredentials);
        }

        /// <summary>
        /// Releases the child first, then the base class's resources.
        /// </summary>
        public override void Dispose()
        {
            PositionActionViewModel.Dispose();

            base.Dispose();
        }

        public IPositionActionViewModel PositionActionViewModel { get; }

        public EnvironmentType EnvironmentType { get; }

        public string Title { get; }

        public string AccountText { get; }

        public string MainMessageText { get; }

        public TradeSide TradeSide { get; }

        public string SymbolName { get; }

        public string QuantityValueText { get; }

        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public long PositionId { get; }
    }
}
